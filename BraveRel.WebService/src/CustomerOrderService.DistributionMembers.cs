/*
 * Serves the distribution-member endpoints of the customer order service: viewing commission
 * settlement details, listing a member's customers, team and pending applications, reading one
 * member, enabling or disabling a member, approving applications one at a time or in bulk, and
 * saving a new application. Each service method resolves a tenant database name from mid through
 * AccountBll, builds the business-layer objects for that database, fills a ReturnData and returns
 * it serialized as JSON. Exceptions go to ExceptionHandler, and whatever ReturnData holds at that
 * point is still serialized. List filters are built here as SQL WHERE fragments, with single
 * quotes in text inputs doubled and caller-supplied sort clauses passed through CheckOrderBy
 * first. SaveJoindisMemberInfo returns a model instead of JSON: the inserted member, or null when
 * the insert or any earlier step fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using BraveRel.Model.Enum;
using System.Web;
using System.Web.Script.Serialization;
using BraveRel.WeixinSDK;

namespace BraveRel.WebService
{
    /// <summary>
    /// CustomerOrder的摘要说明
    /// </summary>
    public partial class CustomerOrderService : ICustomerOrder
    {

        /// <summary>
        /// 获取指定的分佣详细
        /// </summary>
        /// <param name="mid">管理者编号</param>
        /// <param name="quarazoDataId">联盟商编号</param>
        /// <param name="customerId">客户编号</param>
        /// <param name="distributionPayId">结算记录编号</param>
        /// <returns>返回结果</returns>
        public string GetDistributionCommissionDetail(string mid, string quarazoDataId, string customerId, string distributionPayId)
        {
            // statResult receives the total row count from the paged query. totalPay is only an
            // out target for GetOrderDetial and is not read afterwards.
            int statResult = 0;
            decimal totalPay = 0;
            OrderDataBll orderBll = null;
            AccountBll accBll = new AccountBll();
            ReturnData resData = new ReturnData();
            try
            {
                // Only these three identifiers are required. distributionPayId is not checked here
                // and goes straight into the filter below.
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(quarazoDataId) || string.IsNullOrEmpty(customerId))
                {
                    resData.Message = "参数异常";
                    // An early return leaves Result at its default and sends only the message.
                    return JsonConvert.SerializeObject(resData, Formatting.Indented, GetFormatDate());
                }
                // An empty database name means mid does not match a known account, so no tenant
                // queries can run.
                string dbName = accBll.GetDbName(Transform.TransGuid(mid));
                if (string.IsNullOrEmpty(dbName))
                {
                    resData.Message = "无效参数mid";
                    return JsonConvert.SerializeObject(resData, Formatting.Indented, GetFormatDate());
                }
                DistributionCommissionGrantBll disComgBll = new DistributionCommissionGrantBll(dbName);
                orderBll = new OrderDataBll(dbName);
                // The filter selects one settlement record, sorted by newest SettlementTime, and
                // the paging arguments ask for page 1 with a page size of 1. statResult receives
                // the total number of matches.
                List<View_DistributionOrderByMember> disComLogList = disComgBll.GetDistributionCommissionLog("DistributionPayId=" + Transform.TransInt64(distributionPayId), "SettlementTime DESC", 1, 1, out statResult);
                for (int i = 0; i < disComLogList.Count; i++)
                {
                    // When the order no longer exists, an empty OrderData stands in, so the
                    // assignments below copy default values instead of throwing on null.
                    BraveRel.Model.OrderData orderMod = orderBll.GetModel(disComLogList[i].OrderId) ?? new BraveRel.Model.OrderData();
                    disComLogList[i].OrderState = orderMod.OrderState;//订单状态;
                    disComLogList[i].PaymentState = orderMod.PaymentState;//订单支付状态;
                    // The displayed discount combines two order fields. For example,
                    // PrivilegePrice 5 plus DistributionPrice 3 shows as 8.
                    disComLogList[i].PrivilegePrice = orderMod.PrivilegePrice + orderMod.DistributionPrice; //优惠金额;
                    disComLogList[i].OldSumPrice = orderMod.OldSumPrice; //原总金额;
                    disComLogList[i].CouponPrice = orderMod.CouponPrice; //优惠券金额;
                    disComLogList[i].NewSumPrice = orderMod.NewSumPrice; //实际支付金额;
                    // The three text labels are derived from the state codes that were just copied
                    // from the order. The settlement label comes from the log row's own
                    // DistributionPayState.
                    disComLogList[i].SettlementStatusStr = Utility.GetDisPaymentState(disComLogList[i].DistributionPayState);
                    disComLogList[i].OrderPaymentStateStr = Utility.GetPaymentState(disComLogList[i].PaymentState);
                    disComLogList[i].OrderStateStr = Utility.GetState(disComLogList[i].OrderState);
                    disComLogList[i].SettlementTimeStr = disComLogList[i].SettlementTime.ToString("yyyy-MM-dd HH:mm:ss");
                    // GrantType 1 is labelled offline payout and 2 WeChat change. Any other value
                    // leaves GrantTypeStr as it came from the query.
                    if (disComLogList[i].GrantType == 1)
                    {
                        disComLogList[i].GrantTypeStr = "线下发放";
                    }
                    else if (disComLogList[i].GrantType == 2)
                    {
                        disComLogList[i].GrantTypeStr = "微信零钱";
                    }
                    // A positive PayWay appends its enum description in parentheses. For example,
                    // GrantType 2 with a PayWay gives "微信零钱(<description>)".
                    if (disComLogList[i].PayWay > 0)
                    {
                        disComLogList[i].GrantTypeStr += "(" + EnumData.GetEnumDescription((DistributionPayWay)disComLogList[i].PayWay) + ")";
                    }
                    // Attaches the order's product lines for this customer. The two empty strings
                    // leave the extra filters of GetOrderDetial unset.
                    disComLogList[i].Order_product_mid = GetOrderDetial(dbName, disComLogList[i].OrderId, string.Empty, string.Empty, customerId, out totalPay);
                }
                // Result is true even when no settlement row matched; in that case ReturnObj is an
                // empty list and State is the count.
                resData.Result = true;
                resData.ReturnObj = disComLogList;
                resData.State = statResult;
            }
            catch (Exception e)
            {
                // The exception is swallowed, so the caller gets the ReturnData as it stood when
                // the failure happened, normally Result false.
                ExceptionHandler.HandleException(e);
            }
            return JsonConvert.SerializeObject(resData, Formatting.Indented, GetFormatDate());
        }

        /// <summary>
        /// 排序条件只允许由列名及 asc/desc 组成，否则返回空字符串使用默认排序
        /// </summary>
        private static string CheckOrderBy(string orderby)
        {
            // A null or empty value is returned unchanged, so callers can substitute their own
            // default. Otherwise the whole string must be a comma-separated list of column names.
            // Each name may be bracketed and may have one prefix such as "t.", and each may be
            // followed by asc or desc, in any case. For example, "a.CreateTime desc, [Id]"
            // matches. "CreateTime desc; x" or "len(Name)" does not.
            if (string.IsNullOrEmpty(orderby) || Regex.IsMatch(orderby, @"^\s*(\[?\w+\]?\.)?\[?\w+\]?(\s+(asc|desc))?\s*(,\s*(\[?\w+\]?\.)?\[?\w+\]?(\s+(asc|desc))?\s*)*$", RegexOptions.IgnoreCase))
            {
                return orderby;
            }
            // Rejected input becomes empty, which the callers treat the same as no sort clause and
            // replace with their default.
            return string.Empty;
        }

        #region 个人分销中心
        /// <summary>
        ///根据条件 搜索出搜索出分销对象列表
        /// </summary>
        /// <param name="mid">管理者id</param>
        /// <param name="quarazoDataId">联盟商id</param>
        /// <param name="customerId">当前登录客户编号</param>
        /// <param name="searchContent">搜索的内容</param>
        /// <param name="orderby">排序条件</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">第几页</param>
        /// <returns></returns>
        string ICustomerOrder.GetDistributionCustomerList(string mid, string quarazoDataId, string customerId, string searchContent, string orderby, int pageSize, int pageIndex)
        {
            // On any path that finds nothing, resData keeps its defaults, and the caller sees
            // Result false with no data.
            ReturnData resData = new ReturnData();

            try
            {
                AccountBll accBll = new AccountBll();
                string dbName = accBll.GetDbName(Guid.Parse(mid));
                DistributionMemberBll disBll = new DistributionMemberBll(dbName);
                int statResult = 0;
                // Finds the caller's own member record. The record must be approved (AuditState
                // Success) and released, and quotes in customerId are doubled before being
                // embedded.
                BraveRel.Model.DistributionMember select = disBll.GetModel(string.Format("CustomerId='{0}' and  AuditState={1}  and Release=1 ", customerId?.Replace("'", "''"), (int)BraveRel.Model.Enum.DistributionAuditState.Success));
                if (select != null)
                {
                    // Customers are scoped to the member found above, by that member's numeric Id.
                    string where = string.Format(" DistributionMemberId={0} and Release=1 ", select.Id);
                    // The search matches a substring of the WeChat name, phone number or customer
                    // name, with quotes doubled.
                    if (!string.IsNullOrEmpty(searchContent))
                    {
                        where += string.Format(" and  (WXName like '%{0}%' or [PhoneNumber] like '%{0}%' or [CustomerName] like '%{0}%'  ) ", searchContent.Replace("'", "''"));
                    }
                    // An unaccepted sort clause becomes empty here and then falls back to newest
                    // CreateTime first.
                    orderby = CheckOrderBy(orderby);
                    orderby = string.IsNullOrEmpty(orderby) ? "CreateTime desc" : orderby;
                    // The "*" column list and the paging arguments go to the business layer
                    // unchanged. statResult receives the total match count.
                    IList<BraveRel.Model.CustomerData> customerDataList = disBll.GetMyCustomerList("*", where, orderby, pageSize, pageIndex, out statResult);
                    // Result turns true only when the requested page has at least one row. An
                    // empty page leaves it false.
                    if (customerDataList != null && customerDataList.Count > 0)
                    {
                        resData.Result = true;
                        resData.ReturnObj = customerDataList;
                        resData.State = statResult;
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(resData, Formatting.Indented, GetFormatDate());

        }

        /// <summary>
        /// 获取客户分销团队列表
        /// </summary>
        /// <param name="mid">管理者id</param>
        /// <param name="quarazoDataId">联盟商id</param>
        /// <param name="InviterId">邀请人id</param>
        /// <param name="searchContent">搜索条件</param>
        /// <param name="isVerData">是否审核列表</param>
        /// <param name="orderby">排序条件</param>
        /// <param name="pageSize">页内数据</param>
        /// <param name="pageIndex">当前页</param>
        /// <returns></returns>
        string ICustomerOrder.GetDistributionTeamList(string mid, string quarazoDataId, string InviterId, string searchContent, bool isVerData, string orderby, int pageSize, int pageIndex)
        {
            ReturnData resData = new ReturnData();
            try
            {
                AccountBll accBll = new AccountBll();
                string dbName = accBll.GetDbName(Guid.Parse(mid));
                DistributionMemberBll disBll = new DistributionMemberBll(dbName);
                int statResult = 0;
                // Calls the shared team query with the caller's isVerData and false for the second
                // flag. GetDistributionAuditList calls the same query with false and true. The
                // sort clause is pre-filtered, and an empty string is passed on as is.
                resData = disBll.GetDistributionTeamList(mid, quarazoDataId, InviterId, searchContent, isVerData, false, CheckOrderBy(orderby), pageSize, pageIndex, out statResult);
            }
            catch (Exception ex)
            {
                // Result is forced to false because resData may already have been replaced by the
                // business layer's object before the failure.
                resData.Result = false;
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(resData, Formatting.Indented, GetFormatDate());

        }

        /// <summary>
        /// 删除无效分销申请
        /// </summary>
        /// <param name="mid">管理者编号</param>
        /// <param name="quarazoDataId">联盟商编号</param>
        /// <param name="InviterId">邀请人编号</param>
        /// <param name="disMemberId">分销成员编号</param>
        /// <returns></returns>
        string ICustomerOrder.DeleteInvalidDisApply(string mid, string quarazoDataId, string InviterId, string disMemberId)
        {
            ReturnData resData = new ReturnData();
            try
            {
                AccountBll accBll = new AccountBll();
                string dbName = accBll.GetDbName(Guid.Parse(mid));
                DistributionMemberBll disBll = new DistributionMemberBll(dbName);
                // Identifiers are converted through Transform rather than parsed directly. mid has
                // already been parsed strictly once, for the database lookup above.
                resData = disBll.DeleteInvalidDisApply(Transform.TransGuid(mid), Transform.TransGuid(quarazoDataId), Transform.TransGuid(InviterId), Transform.TransInt64(disMemberId));
            }
            catch (Exception ex)
            {
                resData.Result = false;
                ExceptionHandler.HandleException(ex);
            }
            // Serializes with GetFormatDateForm's date settings, unlike the detail and
            // customer-list methods, which use GetFormatDate.
            return JsonConvert.SerializeObject(resData, Formatting.Indented, GetFormatDateForm());
        }

        /// <summary>
        /// 获取客户分销团队审核列表
        /// </summary>
        /// <param name="mid">管理者id</param>
        /// <param name="quarazoDataId">联盟商id</param>
        /// <param name="InviterId">邀请人id</param>
        /// <param name="searchContent">搜索条件</param>
        /// <param name="orderby">排序条件</param>
        /// <param name="pageSize">页内数据</param>
        /// <param name="pageIndex">当前页</param>
        /// <returns></returns>
        string ICustomerOrder.GetDistributionAuditList(string mid, string quarazoDataId, string InviterId, string searchContent, string orderby, int pageSize, int pageIndex)
        {
            ReturnData resData = new ReturnData();
            try
            {
                AccountBll accBll = new AccountBll();
                string dbName = accBll.GetDbName(Guid.Parse(mid));
                DistributionMemberBll disBll = new DistributionMemberBll(dbName);
                int statResult = 0;
                // Uses the same query as the team list with the second flag set to true, so only
                // this flag distinguishes the audit view.
                resData = disBll.GetDistributionTeamList(mid, quarazoDataId, InviterId, searchContent, false, true, CheckOrderBy(orderby), pageSize, pageIndex, out statResult);
            }
            catch (Exception ex)
            {
                resData.Result = false;
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(resData, Formatting.Indented, GetFormatDateForm());
        }

        /// <summary>
        /// 获取分销客户列表
        /// </summary>
        /// <param name="mid">管理者id</param>
        /// <param name="quarazoDataId">联盟商id</param>
        /// <param name="InviterId">邀请人id</param>
        /// <param name="searchContent">搜索条件</param>
        /// <param name="orderby">排序条件</param>
        /// <param name="pageSize">页内数据</param>
        /// <param name="pageIndex">当前页</param>
        /// <returns></returns>
        string ICustomerOrder.GetDistriMemberList(string mid, string quarazoDataId, string InviterId, string searchContent, bool isVerData, string orderby, int pageSize, int pageIndex)
        {
            ReturnData resData = new ReturnData();
            try
            {
                AccountBll accBll = new AccountBll();
                string dbName = accBll.GetDbName(Guid.Parse(mid));
                // The inviter's account type decides two things: whether the pending-application
                // count covers all staff, and whether the member list is limited to the staff's
                // department.
                var inviter = accBll.GetAccountInfo(Transform.TransGuid(InviterId));
                DistributionMemberBll disBll = new DistributionMemberBll(dbName);
                StringBuilder sb = new StringBuilder();
                // Every list is restricted to released records of this alliance, with quotes in
                // quarazoDataId doubled.
                sb.AppendFormat(string.Format(" Release=1 and QuarazoDataId='{0}' ", quarazoDataId?.Replace("'", "''")));
                orderby = CheckOrderBy(orderby);
                // An unaccepted or empty sort clause falls back to newest CreateTime first, so
                // orderby is never empty after this line.
                orderby = string.IsNullOrEmpty(orderby) ? " CreateTime desc" : orderby;
                // Private managers, and public managers with multi-level enabled, see every
                // pending application. Other inviters see only those assigned to a StaffData row.
                bool isShowUnAisDis = false;
                // Nothing in this method assigns staffTypeWhere later, so the staff subquery below
                // is built without a WHERE clause.
                string staffTypeWhere = string.Empty;
                if (inviter != null)
                {
                    if (inviter.Type == (int)AccountType.ManagerPrivate || (inviter.Type == (int)AccountType.ManagerPublic && inviter.IsMultiLevel))
                    {
                        isShowUnAisDis = true;
                    }
                }
                if (!string.IsNullOrEmpty(searchContent))
                {
                    sb.Append(string.Format(" and  (Nickname like '%{0}%' or WXName like '%{0}%' or [PhoneNumber] like '%{0}%') ", searchContent.Replace("'", "''")));
                }
                // The review view lists applications whose AuditState is neither Success nor
                // UnSuccess, i.e. still undecided. The normal view lists approved members only.
                if (isVerData)
                {
                    orderby = string.IsNullOrEmpty(orderby) ? " CreateTime desc , AuditState asc" : orderby;
                    sb.Append(string.Format(" and AuditState not in({0},{1}) ", (int)BraveRel.Model.Enum.DistributionAuditState.Success,
                        (int)BraveRel.Model.Enum.DistributionAuditState.UnSuccess));
                }
                else
                {
                    sb.Append(string.Format(" and AuditState={0} ", (int)BraveRel.Model.Enum.DistributionAuditState.Success));
                }
                // For a staff inviter, a database function limits rows to members of the staff's
                // department. Each earlier fragment ends with a space, so the appended "AND" joins
                // correctly.
                if (inviter != null && inviter.Type == (int)AccountType.Staff)
                {
                    //和员工同部门的分销商
                    sb.Append($"AND [dbo].[fun_isStaffOrder]('{Transform.TransGuid(InviterId)}',CustomerId,StaffId) =1 ");
                }

                int statResult = 0;
                // statResult receives the total match count used as State. Result stays false when
                // the page is empty.
                IList<BraveRel.Model.DistributionMember> disMemberList = disBll.GetList("*", sb.ToString(), orderby, pageSize, pageIndex, out statResult);
                if (disMemberList != null && disMemberList.Count > 0)
                {
                    resData.Result = true;
                    resData.ReturnObj = disMemberList;
                    for (int i = 0; i < disMemberList.Count; i++)
                    {
                        // ASKOrderTotal mirrors OrderTotal on each returned member, so both
                        // properties carry the same figure in the JSON.
                        disMemberList[i].ASKOrderTotal = disMemberList[i].OrderTotal;
                    }
                    resData.State = statResult;
                }
                // Only the approved-member view also reports how many applications are waiting. It
                // counts pending records that were not recruited by another member.
                if (!isVerData)
                {
                    #region 下级待审核的数据
                    string unAuditDisWhere = string.Format(" Release=1 and QuarazoDataId='{0}' and RecruitedByOtherCounts=0 ", quarazoDataId?.Replace("'", "''"));
                    int unAuditDisCount = 0;
                    // Managers with the wider view count every Verifing record. Other inviters
                    // count only records whose StaffId exists in StaffData.
                    if (isShowUnAisDis)
                    {
                        unAuditDisWhere += string.Format("  and AuditState={0} ", (int)BraveRel.Model.Enum.DistributionAuditState.Verifing);
                    }
                    else
                    {
                        unAuditDisWhere += string.Format(" and  AuditState={0} and StaffId in(select Id from StaffData {1}) ", (int)BraveRel.Model.Enum.DistributionAuditState.Verifing, string.IsNullOrEmpty(staffTypeWhere) ? string.Empty : string.Format(" where {0}", staffTypeWhere));
                    }
                    // Only the out count is used. The 10000 page size and page 1 just make the
                    // query run, and the returned rows are discarded.
                    disBll.GetList("*", unAuditDisWhere, orderby, 10000, 1, out unAuditDisCount);
                    // The count goes in ReturnObj2, and the member page stays in ReturnObj.
                    resData.ReturnObj2 = unAuditDisCount;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                resData.Result = false;
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(resData, Formatting.Indented, GetFormatDateForm());
        }

        /// <summary>
        /// 从分销成员列表中获取对应的分销对象
        /// </summary>
        /// <param name="mid">管理者编号</param>
        /// <param name="quarazoDataId">关联账户ID</param>
        /// <param name="CustomerId">客户编号</param>
        /// <param name="DisMemberId">传入的分销成员编号</param>
        /// <returns></returns>
        string ICustomerOrder.GetDisCustomerItem(string mid, string quarazoDataId, string CustomerId, string DisMemberId)
        {
            ReturnData resData = new ReturnData();
            try
            {
                string dbName = new AccountBll().GetDbName(Guid.Parse(mid));
                BraveRel.Model.DistributionMember Mod = null;
                // Without DisMemberId, the member is found from the customer: the approved,
                // released record in the customer's ParentId alliance. With DisMemberId, the
                // record is loaded by that id, and a non-numeric id throws and ends in the catch
                // block.
                if (string.IsNullOrEmpty(DisMemberId))
                {
                    var cusMod = new CustomerDataBll(dbName).GetModel(Transform.TransGuid(CustomerId));
                    if (cusMod != null)
                    {
                        Mod = new DistributionMemberBll(dbName).GetDistributionMemberByWhere($" QuarazoDataId='{cusMod.ParentId}' and CustomerId='{cusMod.Id}' and AuditState=1 and Release=1 ");
                    }
                }
                else
                {
                    Mod = new DistributionMemberBll(dbName).GetDistributionMemberById(Int64.Parse(DisMemberId));
                }
                // The commission settings for quarazoDataId are fetched whether or not a member
                // was found. They are returned in ReturnObj2, and their DistributionLevel becomes
                // State, or 0 when no settings exist.
                var disCommMod = new DistributionCommissionBll(dbName).GetModel($" CustomerId='{quarazoDataId?.Replace("'", "''")}'");
                if (Mod != null)
                {
                    // For direct-sale members, DistributionLevelIndex is set to the 1-based rank
                    // of the member's level among this alliance's released level-1 levels, highest
                    // Discount first. For example, with discounts 0.9, 0.8 and 0.7 and the member
                    // on the 0.8 level, the index is 2. If no level matches, the index stays as
                    // loaded.
                    if (Mod.DistributionLevel == (int)BraveRel.Model.Enum.DistributionType.DirectSale)
                    {
                        List<BraveRel.Model.DistributionLevel> disLeaveList = new BraveRel.BLL.DistributionLevel(dbName).GetModelList($"[ManufacturersId] = '{mid}' and [QuarazoDataId] = '{quarazoDataId?.Replace("'", "''")}' and Release = 1 and LevelNum = 1").OrderByDescending(x => x.Discount).ToList();
                        for (int i = 0; i < disLeaveList.Count; i++)
                        {
                            if (disLeaveList[i].Id == Mod.DistributionLevelId)
                            {
                                Mod.DistributionLevelIndex = i + 1;
                            }
                        }
                    }

                    // StaffName depends on the inviter's account type. It is blank for private
                    // managers and multi-level public managers. For single-level public managers
                    // it is the name of the staff assigned to the inviter's customer record. For
                    // staff inviters it is the staff's own name. Any other type keeps the loaded
                    // value.
                    var inviter = new AccountBll().GetAccountInfo(Mod.InviterId);
                    BraveRel.Model.StaffData staff = null;
                    if (inviter != null)
                    {
                        if (inviter.Type == (int)AccountType.ManagerPublic && inviter.IsMultiLevel)
                        {
                            Mod.StaffName = string.Empty;
                        }
                        if (inviter.Type == (int)AccountType.ManagerPrivate)
                        {
                            Mod.StaffName = string.Empty;
                        }
                        if (inviter.Type == (int)AccountType.ManagerPublic && (!inviter.IsMultiLevel))
                        {
                            var cus = new CustomerDataBll(dbName).GetModel(inviter.Id);
                            staff = new StaffDataBll(dbName).GetModel(cus != null ? cus.StaffId : Guid.Empty);
                            // If no staff record is found, the inviter's account name is shown
                            // instead.
                            Mod.StaffName = inviter != null && staff != null ? staff.Name : inviter.Account;
                        }
                        if (inviter.Type == (int)AccountType.Staff)
                        {
                            staff = new StaffDataBll(dbName).GetModel(inviter.Id);
                            Mod.StaffName = staff != null ? staff.Name : string.Empty;
                        }
                    }
                    resData.Result = true;
                    // OpenDistributionLevel is filled from the member's own level before the model
                    // is returned.
                    Mod.OpenDistributionLevel = Mod.DistributionLevel;
                    resData.ReturnObj = Mod;
                }
                resData.ReturnObj2 = disCommMod;
                resData.State = disCommMod != null ? disCommMod.DistributionLevel : 0;
            }
            catch (Exception exce)
            {
                ExceptionHandler.HandleException(exce);
            }
            return JsonConvert.SerializeObject(resData, Formatting.Indented, GetFormatDate());
        }
        /// <summary>
        /// 更新分销客户状态(启用、禁用)
        /// </summary>
        /// <param name="mid">管理者编号</param>
        /// <param name="quarazoDataId">联盟商编号</param>
        /// <param name="disMemberId">客户编号</param>
        /// <param name="state">操作类型(1禁用、2启用)</param>
        /// <returns></returns>
        string ICustomerOrder.UpdateDisMemberState(string mid, string quarazoDataId, string disMemberId, int state)
        {
            ReturnData resData = new ReturnData();
            // This message stays as the failure text if an exception interrupts the update.
            resData.Message = "操作失败";
            try
            {
                string dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
                int stateResult = 0;
                // State 1 disables and state 2 enables. Any other value leaves stateResult at 0,
                // which reports failure without touching the database.
                if (state == 1)//禁用
                {
                    // A non-numeric disMemberId throws in long.Parse and ends in the catch block
                    // with the failure message.
                    stateResult = new DistributionMemberBll(dbName).DisabledDistribution(long.Parse(disMemberId), Transform.TransGuid(quarazoDataId));
                }
                if (state == 2)//启用
                {
                    stateResult = new DistributionMemberBll(dbName).UseDistribution(long.Parse(disMemberId), Transform.TransGuid(quarazoDataId));
                }
                // Success means the business call returned a positive count.
                resData.Result = stateResult > 0;
                resData.Message = resData.Result ? "操作成功" : "操作失败";
            }
            catch (Exception exce) { ExceptionHandler.HandleException(exce); }
            // Serialized without the custom date settings that the other methods pass.
            return JsonConvert.SerializeObject(resData);
        }
        /// <summary>
        /// 通过/拒绝 分销申请
        /// </summary>
        /// <param name="mid">管理者编号</param>
        /// <param name="quarazoDataId">联盟商编号</param>
        /// <returns></returns>
        string ICustomerOrder.AuditDistribution(string mid, string quarazoDataId, string cusotmerId, string DisMemberId, int AuditState)
        {
            ReturnData resData = new ReturnData();
            // These defaults are what the caller sees when the audit call throws. Otherwise they
            // are replaced by the business layer's ReturnData.
            resData.Message = "操作失败";
            resData.Result = false;
            try
            {
                resData = new DistributionMemberBll(new AccountBll().GetDbName(Guid.Parse(mid))).AuditDistribution(
                Transform.TransGuid(mid), Transform.TransGuid(quarazoDataId), Transform.TransGuid(cusotmerId), Transform.TransInt64(DisMemberId), AuditState);
            }
            catch (Exception exc)
            {
                ExceptionHandler.HandleException(exc);
            }
            return JsonConvert.SerializeObject(resData, Formatting.Indented, GetFormatDate());
        }

        /// <summary>
        /// 通过待审核下线分销
        /// </summary>
        /// <param name="mid">管理者编号</param>
        /// <param name="quarazoDataId">联盟商编号</param>
        /// <param name="customerId">当前客户编号</param>
        /// <returns></returns>
        string ICustomerOrder.AllPassAuditDistribution(string mid, string quarazoDataId, string customerId)
        {
            ReturnData resData = new ReturnData();
            try
            {
                AccountBll accBll = new AccountBll();
                string dbName = accBll.GetDbName(Guid.Parse(mid));
                DistributionMemberBll disMemberBll = new DistributionMemberBll(dbName);
                CustomerDataBll cusBll = new CustomerDataBll(dbName);
                List<bool> resultList = new List<bool>();
                List<string> failMsg = new List<string>();
                int totalCount = 0;
                // Loads up to 10000 pending applications for this inviter through the team query
                // in audit mode, and casts ReturnObj to a member list. A failed cast throws and
                // ends in the catch block with Result false.
                var unAuditList = (IList<BraveRel.Model.DistributionMember>)disMemberBll.GetDistributionTeamList(mid, quarazoDataId, customerId, string.Empty, false, true, string.Empty, 10000, 1, out totalCount).ReturnObj;
                if (unAuditList == null || unAuditList.Count == 0)
                {
                    resData.Result = false;
                    resData.Message = "未查询到数据";
                    return JsonConvert.SerializeObject(resData, Formatting.Indented, GetFormatDate());
                }
                foreach (var dis in unAuditList)
                {
                    // Applications already recruited by another member are skipped and do not
                    // count toward the outcome.
                    if (!dis.IsRecruitedByOther)
                    {
                        var result = disMemberBll.AuditDistribution(
                  Transform.TransGuid(mid), Transform.TransGuid(quarazoDataId), Transform.TransGuid(customerId), dis.Id, 1);
                        resultList.Add(result.Result);
                        if (!result.Result)
                        {
                            // Each failure message is built as "<Nickname>审核失败" followed by the
                            // business layer's message.
                            failMsg.Add(string.Format("{0}审核失败", dis.Nickname) + result.Message);
                        }
                    }
                }
                // If every audit succeeded the result is full approval, and if every one failed it
                // is failure. A mix counts as success with the failed names listed. When every
                // fetched application was skipped, resultList is empty and All returns true, so
                // the reply says all approved.
                if (resultList.All(x => x == true))
                {
                    resData.Result = true;
                    resData.Message = "审核通过";
                }
                else if (resultList.All(x => x == false))
                {
                    resData.Result = false;
                    resData.Message = "审核未通过";
                }
                else
                {
                    resData.Result = true;
                    resData.Message = "部分审核通过：" + string.Join(",", failMsg);
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                resData.Result = false;
            }
            return JsonConvert.SerializeObject(resData, Formatting.Indented, GetFormatDate());
        }
        /// <summary>
        /// 用户可启用的分销推广库
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="inviterId"></param>
        /// <param name="openId"></param>
        /// <param name="disMemberId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetDisDistributionLibrarySet(string mid, string quarazoDataId, string inviterId, string openId, string disMemberId)
        {
            ReturnData resData = new ReturnData();
            try
            {
                CustomerDataBll cusBll = new CustomerDataBll(new AccountBll().GetDbName(Guid.Parse(mid)));
                // The empty string fills the fifth argument of the business call; the other
                // identifiers are passed through as received.
                resData = cusBll.GetDisDistributionLibrarySet(mid, quarazoDataId, inviterId, openId, string.Empty, disMemberId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(resData, Formatting.Indented, GetFormatDate());

        }

        /// <summary>
        /// Marks a member record that is not yet linked to a customer (CustomerId empty) as
        /// pending. It sets both UseState and AuditState to 2 and reports whether the update
        /// succeeded. Records already linked to a customer, and missing records, leave Result
        /// false.
        /// </summary>
        string ICustomerOrder.UpdateDisMemberItemState(string disMemberId, string mid, bool auditState, bool userState)
        {
            ReturnData resData = new ReturnData();
            try
            {
                string dbName = new AccountBll().GetDbName(Guid.Parse(mid));
                BraveRel.Model.DistributionMember disMod = new DistributionMemberBll(dbName).GetModel(Transform.TransInt64(disMemberId));
                if (disMod != null && disMod.CustomerId == Guid.Empty)
                {
                    disMod.UseState = 2;
                    disMod.AuditState = 2;
                    resData.Result = new DistributionMemberBll(dbName).Update(disMod);
                }
            }
            catch (Exception exps)
            {
                ExceptionHandler.HandleException(exps);
            }
            return JsonConvert.SerializeObject(resData);
        }

        /// <summary>
        /// Creates an application record from the submitted form and WeChat data, inserts it, and
        /// returns it. The return is null when the insert reports failure or when any step throws,
        /// for example on an unparsable ownCustomerId or disLibraryId, a null wxinfo, missing
        /// WeChat keys or a library that cannot be found.
        /// </summary>
        private BraveRel.Model.DistributionMember SaveJoindisMemberInfo(Guid mid, Guid affIdataId, Guid InviterId, string disLibraryId, string Name,
            string BirthDate, string IdentityNumber, string PhoneNumber, string Email, string Remark, string WXNumber, string QQ, bool isCreatCustomer, string ownCustomerId, BraveRel.Model.DistributionLibrary disLibrary,
            string wxinfo, BraveRel.Model.CustomerData resCustomerItem, string passWord, string account)
        {
            string dbName = new AccountBll().GetDbName(mid);
            BraveRel.Model.DistributionMember disMemberMod = new BraveRel.Model.DistributionMember();
            BraveRel.Model.CustomerData customerMod = null;
            Dictionary<string, object> wxdic = null;
            try
            {
                AuthorizedInfoBll authorizedInfoBll = new AuthorizedInfoBll(dbName);
                DistributionMemberBll disMemberBll = new DistributionMemberBll(dbName);
                BraveRel.BLL.DistributionLevel disLevelBll = new BraveRel.BLL.DistributionLevel(dbName);
                CustomerDataBll cusBll = new CustomerDataBll(dbName);
                LevelDataBll ldBll = new LevelDataBll(dbName);
                var ldMod = ldBll.GetModel(string.Format("ManufacturersId='{0}' AND LevelCode='distribution' AND Release=1 ", affIdataId));
                // When no new customer is being created, the existing customer supplies the
                // alliance and manufacturer ids used further down.
                if (!isCreatCustomer)
                {
                    customerMod = cusBll.GetModel(Guid.Parse(ownCustomerId));
                }
                // A caller that already has the library can pass it in. Otherwise it is loaded by
                // disLibraryId with the extra condition DistributionType=0.
                if (disLibrary == null)
                {
                    disLibrary = new BraveRel.BLL.DistributionLibrary(dbName).GetModel(string.Format(" Id='{0}' and DistributionType=0", Int64.Parse(disLibraryId)));
                }
                // Whitespace-only wxinfo skips parsing, which leaves the nickname, openid and
                // WeChat name empty.
                if (!string.IsNullOrEmpty(wxinfo.Trim()))//如果微信信息不为空，则进行解析
                {
                    JavaScriptSerializer js = new JavaScriptSerializer();
                    // The parsed JSON object must contain "nickname" and "openid" string entries,
                    // because they are read by key below.
                    wxdic = (Dictionary<string, object>)js.DeserializeObject(wxinfo);
                }

                var inviter = new AccountBll().GetAccountInfo(InviterId);
                BraveRel.Model.CustomerData cusMod = null;
                Guid fstStaffId = Guid.Empty;
                if (InviterId != Guid.Empty)
                {
                    cusMod = cusBll.GetModel(InviterId);
                }
                // The first staff id depends on the inviter. It is empty when there is no inviter
                // account or the inviter is a manager who admits first-tier members. A staff
                // inviter becomes the staff id. For a member inviter, the staff id is copied from
                // the inviter's customer record, or left empty.
                if (inviter == null || inviter.Type == (int)AccountType.ManagerPrivate || (inviter.Type == (int)AccountType.ManagerPublic && inviter.IsMultiLevel))//邀请人来源 上级为总管理员账户,此账户为分销第一级申请进入
                {
                    fstStaffId = Guid.Empty;
                }
                else if (inviter.Type == (int)AccountType.Staff)
                {
                    fstStaffId = InviterId;
                }
                else //上级为分销账户
                {
                    fstStaffId = cusMod != null ? cusMod.StaffId : Guid.Empty;
                }

                // The join level alternates with the inviter's own level. An inviter with no
                // member record, or with a level other than direct sale, gives direct sale. A
                // direct-sale inviter gives common distribution.
                BraveRel.Model.DistributionMember inviterDisMod = disMemberBll.GetModel(string.Format(" CustomerId='{0}' and Release=1", InviterId));
                var disJoinLevel = (int)BraveRel.Model.Enum.DistributionType.DirectSale;
                if (inviterDisMod == null)
                {
                    disJoinLevel = (int)BraveRel.Model.Enum.DistributionType.DirectSale;
                }
                else
                {
                    disJoinLevel = inviterDisMod.DistributionLevel == (int)BraveRel.Model.Enum.DistributionType.DirectSale ? (int)BraveRel.Model.Enum.DistributionType.CommonDistribution : (int)BraveRel.Model.Enum.DistributionType.DirectSale;
                }
                // A fresh id is generated for the record. CustomerId stays empty until the
                // applicant is linked to a customer, and UpdateDisMemberItemState only acts on
                // records in that state.
                disMemberMod.Id = GetRandomId.CreateModelId();
                disMemberMod.CustomerId = Guid.Empty;
                // An existing customer's ParentId and ManufacturersId take precedence. Otherwise
                // the passed-in alliance and manager ids are used.
                disMemberMod.QuarazoDataId = customerMod != null ? customerMod.ParentId : affIdataId;
                disMemberMod.ManufacturersId = customerMod != null ? customerMod.ManufacturersId : mid;
                disMemberMod.Name = Name;
                disMemberMod.Nickname = wxdic != null ? (string)wxdic["nickname"] : string.Empty;
                disMemberMod.WXOpenId = wxdic != null ? (string)wxdic["openid"] : string.Empty;
                disMemberMod.WXName = wxdic != null ? (string)wxdic["nickname"] : string.Empty;
                disMemberMod.WXNumber = WXNumber;
                disMemberMod.DistributionLevel = disJoinLevel;//申请假，记录当前申请的级别
                long disLevelId = 0;
                // Join level 1 takes the alliance's default released level-1 level, and join level
                // 2 takes its released level-2 level. If no level is found, DistributionLevelId
                // stays 0.
                if (disJoinLevel > 0)
                {
                    BraveRel.Model.DistributionLevel disLevelMod = null;
                    if (disJoinLevel == 1)
                    {
                        disLevelMod = disLevelBll.GetModel(string.Format(" QuarazoDataId='{0}' and IsDefault=1 and LevelNum=1 and Release=1 ", affIdataId));
                    }
                    if (disJoinLevel == 2)
                    {
                        disLevelMod = disLevelBll.GetModel(string.Format(" QuarazoDataId='{0}' and LevelNum=2 and Release=1 ", affIdataId));
                    }
                    if (disLevelMod != null)
                    {
                        disLevelId = disLevelMod.Id;
                    }
                }
                disMemberMod.IdentityNumber = IdentityNumber;
                disMemberMod.DistributionLevelId = disLevelId;
                disMemberMod.PhoneNumber = PhoneNumber;
                disMemberMod.Email = Email;
                // A blank birth date is stored as 1900-01-01.
                disMemberMod.BirthDate = string.IsNullOrEmpty(BirthDate) ? Transform.TransDateTime("1900-01-01") : Transform.TransDateTime(BirthDate);
                disMemberMod.QQ = QQ;
                disMemberMod.Remark = Remark;
                // A library that requires review creates the member with AuditState and UseState
                // both 2. Otherwise both are 1. A null library throws here and ends in the catch
                // block.
                disMemberMod.AuditState = disLibrary.IsAudit ? 2 : 1;
                disMemberMod.UseState = disLibrary.IsAudit ? 2 : 1;
                disMemberMod.Release = true;
                disMemberMod.InviterId = InviterId;
                disMemberMod.FirstStaffid = fstStaffId;
                disMemberMod.CreateTime = System.DateTime.Now;
                disMemberMod.UpdateTime = System.DateTime.Now;
                disMemberMod.Account = account;
                // Only the MD5 hash of the password is stored.
                disMemberMod.PassWord = MD5encryption.MD5(passWord);
                if (disMemberMod != null)
                {
                    // If the insert reports failure, the caller receives null, the same as when an
                    // exception occurs.
                    if (!disMemberBll.Add(disMemberMod))
                    {
                        disMemberMod = null;
                    }
                }
                else
                {
                    disMemberMod = null;
                }
            }
            catch (Exception exce)
            {
                disMemberMod = null;
                ExceptionHandler.HandleException(exce);
            }
            return disMemberMod;
        }
        #endregion
    }
}
