/*
 * Serves staff accounts, departments, levels and roles, app-update and login switches, system
 * settings, and the notice and message subsystem as service methods. Most of them return JSON
 * text; a few return a DataTable, a bool, an int or a list. Methods either receive a database key
 * or resolve one from a manufacturer id through AccountBll. For staff callers, most write
 * operations are gated by Account.isCheckPower before any data is touched. Notices share one
 * convention: a notice's TargetUserId holds comma-separated tokens such as allStaff, allCustomer
 * or a user id, matched with SQL LIKE, and read state lives in separate read-record tables.
 * Filters are assembled as SQL text with caller strings passed through SqlEscape, and most
 * exceptions go to ExceptionHandler and become an empty string, a default object or a failure
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.BLL;
using Newtonsoft.Json;
using System.Data;
using BraveRel.Model.Json;
using System.Web;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Runtime.CompilerServices;
using BraveRel.Comm;
using System.Data.SqlClient;
using StaffData = BraveRel.Model.StaffData;
using LevelData = BraveRel.Model.LevelData;
using PowerRoleData = BraveRel.Model.PowerRoleData;
using DepartmentData = BraveRel.Model.DepartmentData;
using Staff_role_mid = BraveRel.Model.Staff_role_mid;
using CustomerData = BraveRel.Model.CustomerData;
using SysNoticeType = BraveRel.Model.SysNoticeType;
using SysNotice = BraveRel.Model.SysNotice;
using SysNoticeRead = BraveRel.Model.SysNoticeRead;
using BillNotice = BraveRel.Model.BillNotice;
using AttachmentDataTemp = BraveRel.Model.AttachmentDataTemp;
using AttachmentOtherData = BraveRel.Model.AttachmentOtherData;
using OrderData = BraveRel.Model.OrderData;
namespace BraveRel.WebService
{
    /// <summary>
    /// Declares no fields, so each call builds its own BLL objects and an instance carries no state
    /// from one call to the next.
    /// </summary>
    public class SystemService
    {

        /// <summary>
        ///  员工管理 保存
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="staffjson"></param>
        /// <param name="roleStr"></param>
        /// <param name="isUpdate"></param>
        /// <param name="sysUserId"></param>
        /// <returns></returns>
        public string SaveStaff(string mid, string staffJson, string roleStr, bool isUpdate, string sysUserId)
        {
            // Saves a staff member from JSON. An update loads the stored record and copies
            // selected fields onto it; an add completes the client model with server-side
            // defaults. Both paths check a permission code for sysUserId, account uniqueness
            // across the account view, and name uniqueness under the manufacturer. The staff row
            // is then saved together with its role links. The message starts as the failure text
            // and becomes the success text only when the save returns true.
            ReturnData result = new ReturnData();
            result.Message = "保存失败";
            try
            {
                StaffData staffModel = null;
                // A blank staffJson leaves staffModel null; the method then skips all work and
                // returns the failure message with Result false.
                if (!string.IsNullOrWhiteSpace(staffJson)) staffModel = JsonConvert.DeserializeObject<StaffData>(staffJson);
                // Guid.Parse throws FormatException for a malformed mid; the catch below logs it
                // and the failure JSON is returned.
                string dbkey = new AccountBll().GetDB(Guid.Parse(mid));
                if (staffModel != null)
                {
                    if (isUpdate)//如果是修改
                    {
                        // Loads the stored row so the update writes onto it; fields not copied
                        // below keep their stored values.
                        StaffData oModel = new BLL.StaffDataBll(dbkey).GetModel(staffModel.Id);
                        bool hasPower = new Account().isCheckPower(dbkey, sysUserId, 70202);
                        if (!hasPower)//如果没有权限则提示
                        {
                            result.Message = "没有修改权限";
                            return JsonConvert.SerializeObject(result);
                        }
                        //修改的时候账号重复性判断
                        if (oModel.Account != staffModel.Account)
                        {
                            // The account is checked against the whole account view only when it
                            // differs from the stored one, so resubmitting an unchanged account
                            // does not collide with itself. Account is not among the fields copied
                            // onto oModel below, so the saved record keeps the stored Account.
                            if (new AccountBll().ExistsFromView(staffModel.Account))
                            {
                                result.Message = "账号已存在";
                                return JsonConvert.SerializeObject(result);
                            }
                        }
                        //修改的时候员工名称重复性判断
                        if (new StaffDataBll(dbkey).ExistsName(Guid.Parse(mid), staffModel.Id, staffModel.Name))
                        {
                            // ExistsName receives the staff Id along with the name, so the
                            // duplicate test can tell the record being edited apart from other
                            // staff of the same manufacturer.
                            result.Message = "名称已存在";
                            return JsonConvert.SerializeObject(result);
                        }

                        //修改部门ID
                        if (staffModel.DepartmentId != oModel.DepartmentId)
                        {
                            // Each copy below is guarded by an inequality test, which gives the
                            // same result as assigning unconditionally. After this block the seven
                            // fields DepartmentId, Name, Position, Phone, LevelIds, CustomerIds
                            // and DepartmentIds always equal the client's values.
                            oModel.DepartmentId = staffModel.DepartmentId;
                        }
                        //员工名称
                        if (staffModel.Name != oModel.Name)
                        {
                            oModel.Name = staffModel.Name;
                        }
                        //职位名称
                        if (staffModel.Position != oModel.Position)
                        {
                            oModel.Position = staffModel.Position;
                        }
                        //手机号
                        if (staffModel.Phone != oModel.Phone)
                        {
                            oModel.Phone = staffModel.Phone;
                        }
                        //所属级别ID
                        if (staffModel.LevelIds != oModel.LevelIds)
                        {
                            oModel.LevelIds = staffModel.LevelIds;
                        }
                        //所属客户IDS
                        if (staffModel.CustomerIds != oModel.CustomerIds)
                        {
                            oModel.CustomerIds = staffModel.CustomerIds;
                        }
                        //所属部门ids
                        if (staffModel.DepartmentIds != oModel.DepartmentIds)
                        {
                            oModel.DepartmentIds = staffModel.DepartmentIds;
                        }
                        // From here staffModel refers to the stored record carrying the merged
                        // fields, so the role links and the Save call below use the stored Id.
                        staffModel = oModel;
                    }
                    else //如果是添加
                    {
                        // On add, creation time, account type, owning manufacturer (ParentId =
                        // mid) and the Release flag are set on the server, overriding whatever the
                        // JSON carried. Release must be true because GetStaffList filters on
                        // Release=1.
                        staffModel.CreateTime = DateTime.Now;
                        staffModel.AccountType = (int)AccountTypeEnum.staff;//账号类型设为员工类型
                        staffModel.ParentId = Guid.Parse(mid); ;
                        staffModel.Release = true;//设置发布,才会显示在列表中
                        // The permission check runs after the defaults are applied but before any
                        // uniqueness query, so a caller without this permission only ever receives
                        // the permission message.
                        bool hasPower = new Account().isCheckPower(dbkey, sysUserId, 70201);
                        if (!hasPower)
                        {
                            result.Message = "没有保存权限";
                            return JsonConvert.SerializeObject(result);
                        }
                        //新增的时候账号重复性判断
                        if (new AccountBll().ExistsFromView(staffModel.Account))
                        {
                            result.Message = "账号已存在";
                            return JsonConvert.SerializeObject(result);
                        }
                        //新增的时候员工名称重复性判断
                        if (new StaffDataBll(dbkey).ExistsName(Guid.Parse(mid), staffModel.Id, staffModel.Name))
                        {
                            // On add the staff Id is whatever the JSON carried, and ExistsName
                            // receives it exactly as on the update path.
                            result.Message = "名称已存在";
                            return JsonConvert.SerializeObject(result);
                        }
                    }
                    //对角色的处理，staff_role_mid
                    List<Staff_role_mid> sList = new List<Staff_role_mid>();
                    // roleStr is split on commas with empty entries kept, so every segment
                    // produces a role-link row; a null roleStr throws here and the response is the
                    // failure message. Example: "12,15" gives two rows with PowerRoleId 12 and 15,
                    // each with a fresh id from GetRandomId.CreateModelId and Release true.
                    string[] roleArr = roleStr.Split(',');
                    for (int i = 0; i < roleArr.Count(); i++)
                    {
                        Staff_role_mid model = new Model.Staff_role_mid() { Id = GetRandomId.CreateModelId(), StaffId = staffModel.Id, PowerRoleId = Transform.TransInt64(roleArr[i]), Release = true };
                        sList.Add(model);
                    }
                    // The staff row and its role links are handed to a single Save call, and
                    // Result takes its return value directly.
                    result.Result = new StaffDataBll(dbkey).Save(staffModel, sList);
                    if (result.Result) result.Message = "保存成功";
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // The final response uses indentation and the date settings from
            // CustomerOrderService.GetFormatDate, while the early-return messages above are
            // serialized with default settings.
            return JsonConvert.SerializeObject(result, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
        }

        /// <summary>
        /// 更新禁用状态
        /// </summary>
        /// <param name="staffId"></param>
        /// <param name="isBan"></param>
        /// <returns></returns>
        public string UpdateBan(string mid, string staffId, bool isBan, string sysUserId)
        {
            // Toggles the ban flag of one staff member after a permission check. The success path
            // never replaces the failure message, so callers must read Result rather than Message.
            ReturnData result = new ReturnData();
            result.Message = "操作失败";
            try
            {
                // The permission check and the update both run against the database key resolved
                // from mid.
                string dbkey = new AccountBll().GetDB(Guid.Parse(mid));
                bool hasPower = new Account().isCheckPower(dbkey, sysUserId, 70204);
                if (!hasPower)
                {
                    result.Message = "没有该操作权限";
                    return JsonConvert.SerializeObject(result);
                }
                // A malformed staffId makes Guid.Parse throw; the catch logs it and the response
                // carries Result false.
                result.Result = new BLL.StaffDataBll(dbkey).UpdateBan(Guid.Parse(staffId), isBan);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 删除员工 
        /// </summary>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public string DeleteStaff(string mid, string staffId, string sysUserId)
        {
            // Deletes a staff member through DeleteWithMid after a permission check. As in
            // UpdateBan, Message keeps the failure text on success, and Result is the value to
            // read.
            ReturnData result = new ReturnData();
            result.Message = "操作失败";
            try
            {
                string dbkey = new BLL.AccountBll().GetDB(Guid.Parse(mid));
                bool hasPower = new Account().isCheckPower(dbkey, sysUserId, 70203);
                if (!hasPower)
                {
                    result.Message = "没有该操作权限";
                    return JsonConvert.SerializeObject(result);
                }
                result.Result = new BLL.StaffDataBll(dbkey).DeleteWithMid(Guid.Parse(staffId));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        ///  获取员工列表
        /// </summary>
        /// <param name="mid">厂家ID</param>
        /// <param name="searchWhere">查询条件</param>
        ///  <param name="orderby">查询条件</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageindex">页码</param>
        /// <param name="isSearch">是否开启搜索</param>
        /// <returns></returns>
        public string GetStaffList(string mid, string searchWhere, string orderby, int pageSize, int pageindex, bool isSearch)
        {
            // Lists released staff of one manufacturer, optionally filtered by a keyword across
            // name, account, phone and QQ. The returned JsonListData wraps the staff list as the
            // single element of DataList.
            JsonListData data = new JsonListData();
            try
            {

                string dbkey = new BLL.AccountBll().GetDB(Guid.Parse(mid));
                StringBuilder searchString = new StringBuilder();
                int recoudCount = 0;
                List<StaffData> Staffdtl = new List<StaffData>();
                // Guid.Parse(mid) has already succeeded above, so mid is in one of the Guid text
                // forms and contains no single quote when it is formatted into the filter.
                searchString.Append(string.Format(" ParentId='{0}' and Release=1", mid));
                if (!string.IsNullOrEmpty(searchWhere))
                {
                    // The keyword passes through SqlEscape and is then placed in four LIKE
                    // patterns. Any % or _ in it still acts as a wildcard.
                    searchString.Append(string.Format(" and (Name like '%{0}%' or Account like '%{0}%' or Phone like '%{0}%' or QQ like '%{0}%') ", SqlEscape(searchWhere)));
                }
                // With isSearch false the list is paged through GetModelList using orderby,
                // pageSize and pageindex, and recoudCount is filled. With isSearch true every
                // match is fetched and sorted newest first in memory, and RecoudCount stays 0.
                if (!isSearch)
                {
                    Staffdtl = new BLL.StaffDataBll(dbkey).GetModelList(searchString.ToString(), orderby, pageSize, pageindex, out recoudCount);
                }
                else
                {
                    Staffdtl = new BLL.StaffDataBll(dbkey).GetModelList(searchString.ToString()).OrderByDescending(a => a.CreateTime).ToList();
                }
                //返回结果
                List<object> resultdata = new List<object>();
                resultdata.Add(Staffdtl);
                data.DataList = resultdata;
                // IsExistsData is false for both a null list and an empty one.
                data.IsExistsData = (Staffdtl == null || Staffdtl.Count <= 0) ? false : true;
                data.RecoudCount = recoudCount;
                return JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
            }
            catch (Exception ex)
            {
                // On an exception the still-empty data object is serialized below, so callers get
                // IsExistsData false rather than an error.
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());

        }

        /// <summary>
        /// 根据staffid获取员工信息
        /// </summary>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public string GetStaff(string mid, string staffId)
        {
            // Builds a dictionary for one staff member: the staff row, its department name, a
            // data-scope label, its level rows and its role rows. It returns an empty string when
            // the staff member is not found or any step throws.
            try
            {
                string dbkey = new BLL.AccountBll().GetDB(Guid.Parse(mid));
                BLL.PowerRoleDataBll powerBll = new PowerRoleDataBll(dbkey);
                //获取员工信息
                StaffData staff = new BLL.StaffData(dbkey).GetModel(Guid.Parse(staffId));
                List<LevelData> level = null;
                List<PowerRoleData> power = new List<PowerRoleData>();
                DepartmentData department = null;
                // dataPower starts as the "self" label. The customer scope overwrites it, then the
                // department scope overwrites that, so the department label wins when both are
                // set. Example: CustomerIds "all" with DepartmentIdStr "5,6" ends as the
                // specified-departments label.
                string dataPower = "自己";
                if (staff != null)
                {
                    department = new DepartmentDataBll(dbkey).GetModel(staff.DepartmentId);
                    // LevelIds is placed unquoted inside IN(...), so it has to be a
                    // comma-separated list of numeric ids.
                    level = new BLL.LevelDataBll(dbkey).GetModelList(string.Format(" Id in({0})", staff.LevelIds));
                    //获取员工的角色信息
                    List<Staff_role_mid> staff_role_mid_List = new BLL.Staff_role_mid(dbkey).GetModelList(string.Format(" StaffId ='{0}'", staff.Id));
                    // Makes one PowerRoleDataBll.GetModel call per role link, in link order, so
                    // the role list matches the link order.
                    for (int i = 0; i < staff_role_mid_List.Count; i++)
                    {
                        power.Add(powerBll.GetModel(staff_role_mid_List[i].PowerRoleId));
                    }
                    //获取权限
                    if (!string.IsNullOrEmpty(staff.CustomerIds))
                    {
                        if (staff.CustomerIds == "all")
                        {
                            dataPower = "全部客户";
                        }
                        else
                        {
                            dataPower = "指定客户";
                        }
                    }
                    if (!string.IsNullOrEmpty(staff.DepartmentIdStr))
                    {
                        if (staff.DepartmentIdStr == "all")
                        {
                            dataPower = "全部部门";
                        }
                        else
                        {
                            dataPower = "指定部门";
                        }
                    }
                    // department.Name is read directly, so building this dictionary requires a
                    // department row for staff.DepartmentId.
                    var dic = new Dictionary<string, object>()
                       {
                           {"staffInfo",staff},
                           {"DepartmentName",department.Name},
                           {"dataPower",dataPower},
                           {"levelList",level},
                           {"powerList",power}
                       };

                    return JsonConvert.SerializeObject(dic, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
                }


            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取员工权限信息
        /// </summary>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public string GetStaffDataPower(string mid, string staffId)
        {
            // Returns the departments and customers inside one staff member's data scope. The
            // customer filter ANDs three parts: ids listed in staff.CustomerIds, ids matched by
            // the staff search string from GetQuarazoStaffSearchStr, and an area restriction from
            // GetDatafilter when the permission check passes. Each customer then gets its level
            // name filled in.
            try
            {
                string dbkey = new BLL.AccountBll().GetDB(Guid.Parse(mid));
                //获取员工信息
                StaffData staff = new BLL.StaffData(dbkey).GetModel(Guid.Parse(staffId));
                Dictionary<string, object> dic = new Dictionary<string, object>();
                StringBuilder sb = new StringBuilder();
                // CustomerIds is inserted unquoted inside IN(...), so it must be a comma-separated
                // id list. It is read before the staffId test below, so a missing staff row throws
                // here and the method returns an empty string.
                sb.Append($" Id in ({staff.CustomerIds}) ");
                if (!string.IsNullOrEmpty(staffId))
                {

                    string CustomerSearch = new CustomerDataBll(dbkey).GetQuarazoStaffSearchStr(Guid.Parse(staffId), true);
                    sb.Append($" and Id in(select Id from CustomerData where {CustomerSearch}) ");
                    //是否指定范围
                    bool isSpecifyArea = new Account().isCheckPower(dbkey, mid, 20107);
                    if (isSpecifyArea)
                    {
                        string AreaId = new CustomerOrderService().GetDatafilter(dbkey, mid);
                        if (!string.IsNullOrEmpty(AreaId) && isSpecifyArea)
                        {
                            // Limits customers to released rows whose ParentId is in the list
                            // returned by GetDatafilter; an empty list adds no restriction.
                            sb.Append($" and [Release]=1 AND [ParentId] in ({AreaId})");
                        }
                    }
                }
                // Loads all of the manufacturer's levels once, so level names can be matched in
                // memory instead of with one query per customer.
                List<LevelData> level = new BLL.LevelDataBll(dbkey).GetModelList($"ManufacturersId='{mid}'");
                //客户数据权限
                List<DepartmentData> departmentList = new BLL.DepartmentDataBll(dbkey).GetModelList($" Id in ({staff.DepartmentIdStr})");
                List<CustomerData> customerList = new BLL.CustomerDataBll(dbkey).GetModelList(sb.ToString());
                LevelData tempLevel = null;
                for (int i = 0; i < customerList.Count; i++)
                {
                    // A customer whose LevelId matches no level gets an empty CustomerLevel.
                    // Example: levels 1 and 2 are loaded, so a customer with LevelId 3 ends with
                    // an empty string.
                    tempLevel = level.Where(s => s.Id == customerList[i].LevelId).ToList().FirstOrDefault();
                    customerList[i].CustomerLevel = tempLevel != null ? tempLevel.Name : string.Empty;
                }

                dic.Add("departmentList", departmentList);
                dic.Add("customerList", customerList);
                return JsonConvert.SerializeObject(dic, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return string.Empty;
        }

        /// <summary>
        /// 部门数
        /// </summary>
        /// <returns></returns>
        public string GetDepartmentList(string mid)
        {
            // Returns the department tree of a manufacturer as JSON text with every CR and LF
            // removed. A blank or malformed mid, or an empty database key, gives an empty string.
            try
            {
                string dbkey = new BLL.AccountBll().GetDB(Guid.Parse(mid));
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(dbkey)) return string.Empty;
                return Regex.Replace((GetMenuStr(dbkey, mid)), @"[\n\r]", ""); ;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the department tree JSON by string concatenation. Released departments of the
        /// manufacturer are loaded once, and the roots (Parent 0) are emitted in OrderIndex order.
        /// TableToTreeJson then appends each root's children recursively from the same in-memory
        /// list. The output has the shape
        /// {"menus":[{"id":..,"levelNum":..,"name":..,"release":..,"menus":[...]}, ...]}.
        /// </summary>
        private string GetMenuStr(string dbkey, string ManufacturersId)
        {
            Account ac = new Account();
            string strMenus = string.Empty;
            string strwhere = string.Format(" manufacturersId='{0}'  and Release=1", ManufacturersId);
            List<DepartmentData> dtAllmenus = new BLL.DepartmentData(dbkey).GetModelList(strwhere);
            // With no departments at all the method returns an empty string, which
            // GetDepartmentList passes on unchanged.
            if (dtAllmenus == null || dtAllmenus.Count == 0) return strMenus;
            List<DepartmentData> dtlist = dtAllmenus.Where(o => o.Parent == 0).OrderBy(o => o.OrderIndex).ToList();
            // Both branches open the array with the same text, so the opening does not depend on
            // whether any roots were found.
            if (dtlist != null && dtlist.Count > 0)
            {
                strMenus += "{ \"menus\":[ ";
            }
            else
            {
                strMenus += "{ \"menus\":[ ";
            }
            foreach (DepartmentData dr in dtlist)
            {
                long fatherId = dr.Parent;
                long chrMenuId = dr.Id;
                string strMenuId = dr.Name;
                // release carries whether the node has at least one released child, written as
                // True or False by bool formatting; it is not the node's own Release flag.
                // levelNum carries the department name.
                bool isCheckChild = checkMenuChinld(dbkey, chrMenuId.ToString());
                bool isEdit = dr.Release;
                string strMenuOrder = dr.Name.ToString();
                strMenus += "{";
                // Root values are inserted without escaping, whereas TableToTreeJson escapes
                // double quotes in the ids and names of child nodes.
                strMenus += string.Format("\"id\":\"{0}\",\"levelNum\":\"{1}\",\"name\":\"{2}\",\"release\":\"{3}\"", chrMenuId, strMenuOrder, strMenuId, isCheckChild);


                // TableToTreeJson returns text starting with ,"menus":[ so it attaches directly
                // after the release field inside this object.
                strMenus += TableToTreeJson(dbkey, dtAllmenus, chrMenuId);
                strMenus += "},";
            }
            // Removes the trailing comma and the closing brace before it; the closing text below
            // adds that brace back. Example: ..."menus":[]}, becomes ..."menus":[] and then
            // ..."menus":[]}]}.
            if (strMenus.LastIndexOf(",") > 0)
            {
                strMenus = strMenus.Remove(strMenus.LastIndexOf(",") - 1);
            }
            if (dtlist != null && dtlist.Count > 0)
            {
                strMenus += "}]}";
            }
            else
            {
                strMenus += "}]}";
            }
            return strMenus;
        }
        /// <summary>
        /// Reports whether any released department has AreaId as its Parent. The filter uses only
        /// Parent and Release. Each call is one query, and the tree builders call it once per node,
        /// so a tree of n departments costs n extra queries.
        /// </summary>
        public bool checkMenuChinld(string dbkey, string AreaId)
        {
            List<DepartmentData> dt = new BLL.DepartmentData(dbkey).GetModelList(string.Format(" Parent='{0}' and Release=1", SqlEscape(AreaId)));
            if (dt != null && dt.Count > 0) return true; return false;
        }

        /// <summary>
        /// Emits the children of parentId from the preloaded list as ,"menus":[...] in OrderIndex
        /// order, recursing into each child so every level carries its own menus array. A leaf ends
        /// with the empty array ,"menus":[]. The recursion goes one call deeper per tree level and
        /// stops at nodes that have no children in categoryList.
        /// </summary>
        public string TableToTreeJson(string dbkey, List<DepartmentData> categoryList, long parentId)
        {
            StringBuilder strJson = new StringBuilder();

            //根据parentId获取分类(防止处理第二层递归别错变量引用)
            List<DepartmentData> rowsByParentId = categoryList.Where(o => o.Parent == parentId).OrderBy(o => o.OrderIndex).ToList();
            strJson.Append(",\"menus\":[");

            foreach (DepartmentData orowsByParentId in rowsByParentId)
            {
                string chrId = orowsByParentId.Id.ToString().Replace("\"", "\\\"");//节点Id
                bool isCheckChild = checkMenuChinld(dbkey, orowsByParentId.Id.ToString());
                strJson.Append("{");
                // Double quotes in ids and names are escaped with a backslash so they stay inside
                // the JSON strings; other characters, including backslashes, are copied unchanged.
                strJson.AppendFormat("\"id\":\"{0}\",", orowsByParentId.Id.ToString().ToString().Replace("\"", "\\\""));
                strJson.AppendFormat("\"levelNum\":\"{0}\",", orowsByParentId.Name.ToString().Replace("\"", "\\\""));
                strJson.AppendFormat("\"name\":\"{0}\",", orowsByParentId.Name.ToString().Replace("\"", "\\\""));
                strJson.AppendFormat("\"release\":\"{0}\"", isCheckChild);
                strJson.Append(TableToTreeJson(dbkey, categoryList, orowsByParentId.Id).TrimEnd(','));
                strJson.Append("},");
            }
            // Drops the comma after the last child object before closing the array. With no
            // children nothing was appended, and the text is just ,"menus":[ before the bracket is
            // added.
            if (strJson.ToString().EndsWith(","))
            {
                strJson.Remove(strJson.Length - 1, 1);
            }
            strJson.Append("]");
            return strJson.ToString();
        }

        /// <summary>
        /// 获取级别数据
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public string GetLevelDataList(string mid)
        {
            // Returns every level row of the manufacturer as indented JSON; a malformed mid or any
            // lookup failure gives an empty string.
            try
            {
                string dbkey = new BLL.AccountBll().GetDB(Guid.Parse(mid));
                return JsonConvert.SerializeObject(new BLL.LevelDataBll(dbkey).GetModelList($" ManufacturersId='{mid}'"), Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取厂家角色数据
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public string GetPowerRoleDataList(string mid)
        {
            // Returns every role row of the manufacturer as indented JSON, with the same failure
            // behaviour as GetLevelDataList.
            try
            {
                string dbkey = new BLL.AccountBll().GetDB(Guid.Parse(mid));
                return JsonConvert.SerializeObject(new BLL.PowerRoleDataBll(dbkey).GetModelList($" ManufacturersId='{mid}'"), Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }


        /// <summary>
        /// Reads the app update configuration for the manufacturer, clears update flags that cannot
        /// be honoured, and returns the whole DataTable as JSON. Only the first row is inspected
        /// and adjusted. An empty result or an exception gives an empty string.
        /// </summary>
        public string GetappVersionUpdate(string mid, bool isAutoupdate, string sysUserId)
        {
            try
            {
                bool isApp = true;
                DataTable dt = new AccountBll().GetAppUpdateConfig(Guid.Parse(mid), isApp);
                if (dt != null && dt.Rows.Count > 0)
                {
                    string DownAniordUrl = dt.Rows[0]["DownAniordUrl"].ToString();
                    string PackageName = dt.Rows[0]["PackageName"].ToString();
                    string VersionAniord = dt.Rows[0]["VersionAniord"].ToString();
                    string Versionios = dt.Rows[0]["Versionios"].ToString();
                    string DowniosUrl = dt.Rows[0]["DowniosUrl"].ToString();
                    string IsForcedUpdate = dt.Rows[0]["IsForcedUpdate"].ToString();
                    string IsHiddenScanCodeIOS = dt.Rows[0]["IsHiddenScanCodeIOS"].ToString();
                    // The Android package URL is probed by joining DownAniordUrl and PackageName.
                    // If Utility.IsUrlExist reports it missing, UpdateAniord is forced to false
                    // even when a version is set, and a blank Android version does the same.
                    if (!Utility.IsUrlExist(DownAniordUrl + PackageName))
                    {
                        dt.Rows[0]["UpdateAniord"] = false;
                    }
                    //安卓的版本号或者安装包地址不为空才可以升级安卓
                    if (string.IsNullOrEmpty(VersionAniord.Trim()))
                    {
                        dt.Rows[0]["UpdateAniord"] = false;
                    }
                    //IOS的版本号或者安装包地址不为空才可以升级IOS
                    if (string.IsNullOrEmpty(DowniosUrl.Trim()))
                    {
                        // For iOS, either a blank download URL or a blank version disables
                        // Updateios; unlike Android, the iOS URL is not probed.
                        dt.Rows[0]["Updateios"] = false;
                    }
                    if (string.IsNullOrEmpty(Versionios.Trim()))
                    {
                        dt.Rows[0]["Updateios"] = false;
                    }
                    if (string.IsNullOrEmpty(IsForcedUpdate.Trim()))
                    {
                        // Blank IsForcedUpdate and IsHiddenScanCodeIOS values are normalised to
                        // false, so the client always receives a value for these columns. ToString
                        // on a database null yields an empty string, which also counts as blank
                        // here.
                        dt.Rows[0]["IsForcedUpdate"] = false;
                    }
                    if (string.IsNullOrEmpty(IsHiddenScanCodeIOS.Trim()))
                    {
                        dt.Rows[0]["IsHiddenScanCodeIOS"] = false;
                    }
                    // Serializes the whole table with default settings, so the client receives an
                    // array of row objects with every configured column, including the adjusted
                    // flags.
                    return JsonConvert.SerializeObject(dt);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return string.Empty;
        }
        /// <summary>
        /// 获取IOS的审核状态
        /// </summary>
        /// <param name="affidataId">QuarazoDataId由于重构原因，已改成mid</param>
        /// <param name="version">app版本</param>
        /// <returns></returns>
        public string GetIOSAppVerifyState(string affidataId, string version)
        {
            // Result is the inverse of GetAppVerifyState's result: true when that call reports
            // false. IsOpenWexinLogo reads the same state and hides WeChat login on iOS when it is
            // false.
            try
            {
                ReturnData data = new ReturnData();
                data.Result = false;
                bool isVerify = new AccountBll().GetAppVerifyState(Transform.TransGuid(affidataId), version).Result;
                if (isVerify == false)
                {
                    data.Result = true;
                }
                return JsonConvert.SerializeObject(data);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        public string GetIOSAppIsHiddenScanCode(string affidataId, string version)
        {
            try
            {
                // Returns the bare JSON literal true or false rather than a ReturnData wrapper; an
                // exception gives an empty string.
                bool IsHiddenScanCode = new AccountBll().GetIOSAppIsHiddenScanCode(Transform.TransGuid(affidataId), version).Result;
                return JsonConvert.SerializeObject(IsHiddenScanCode);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// 微信支付参数
        /// </summary>
        /// <param name="mid">上下文ID</param>
        /// <param name="appid">appid</param>
        /// <returns></returns>
        public DataTable GetWxCustomerAppConfigPara(string mid, string appid)
        {
            // Looks up WeChat payment settings in the XML-backed table. With a non-empty mid it
            // selects rows for that Mid with State 1; otherwise it selects rows for the given
            // AppId. The first match is copied into a one-row clone of the table, and no match
            // returns null.
            try
            {
                DataTable dt = GetXmlRegion.XmlWxToDataTableByFile();
                // Clone copies the column schema but not the rows, so the result table has the
                // source's columns and only the row added below.
                DataTable wxDataTable = dt.Clone();
                DataRow dr = wxDataTable.NewRow();
                DataRow[] rows = null;
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The branch compares mid with string.Empty only, so a null mid still takes
                    // the Mid branch, and SqlEscape(null) formats as an empty value.
                    // DataTable.Select uses DataTable expression syntax, in which a doubled single
                    // quote inside a string also stands for one quote.
                    string where = mid != string.Empty ? string.Format("Mid='{0}' and State=1 ", SqlEscape(mid)) : string.Format("AppId='{0}'", SqlEscape(appid));
                    rows = dt.Select(where);
                    if (rows != null && rows.Length > 0)
                    {
                        for (int i = 0; i < wxDataTable.Columns.Count; i++)
                        {
                            dr[i] = rows[0][i];
                        }
                        wxDataTable.Rows.Add(dr);
                        return wxDataTable;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// 得到厂家，客户，员工账号
        /// </summary>
        /// <param name="dbkey">数据库</param>
        /// <param name="userId">userId</param>
        /// <returns></returns>
        public string GetAccount(string dbkey, Guid userId, int userType)
        {
            // Maps a user id to its login account by userType: manufacturers go through
            // AccountBll, staff through StaffDataBll, and customers and agencies through
            // CustomerDataBll. Any other userType returns an empty string. There is no try block,
            // so lookup exceptions reach the caller; SaveNotice calls this before its own try.
            string Account = string.Empty;
            AccountBll AccBll = new AccountBll();
            StaffDataBll staffBll = new StaffDataBll(dbkey);
            CustomerDataBll cusBll = new CustomerDataBll(dbkey);
            switch (userType)
            {
                case (int)Helpers.AccountTypeEnum.manufacturer:
                    Account = AccBll.GetManufacturers(userId).Account;
                    break;
                case (int)Helpers.AccountTypeEnum.staff:
                    Account = staffBll.GetModel(userId).Account;
                    break;
                case (int)Helpers.AccountTypeEnum.customer:
                    Account = cusBll.GetModel(userId).Account;
                    break;
                //代理商账号
                case (int)Helpers.AccountTypeEnum.agency:
                    Account = cusBll.GetModel(userId).Account;
                    break;
            }
            return Account;
        }

        #region WebApi无需登录调用接口
        /// <summary>
        /// 3.4.2供应链更换登录页微信公众号App
        /// </summary>
        /// <param name="mid">供应商mid</param>
        /// <param name="cid">云管家系统管理员ID</param>
        /// <param name="flag">平台(前端写死ios和android)</param>
        /// <param name="version">供应商App版本号</param>
        /// <returns></returns>
        public string GetWeixAppLogo(string mid, string cid, string flag, string version)
        {
            // When WeChat login is not open for this mid, platform and version, returns a fixed
            // dictionary with empty public-account fields and AllowWeixLogin false. Otherwise the
            // whole response comes from PayService.GetWeixPublicNum. A null mid makes Trim throw,
            // and the catch turns that into an empty string.
            Dictionary<string, object> dicModel = new Dictionary<string, object>();
            try
            {
                bool isVerify = IsOpenWexinLogo(mid.Trim(), flag, version);
                //未开启
                if (!isVerify)
                {
                    dicModel.Add("AllowFollowWxPubNum", "");
                    dicModel.Add("AllowWeixLogin", false);
                    dicModel.Add("WeixPublicNum", "");
                    return JsonConvert.SerializeObject(dicModel);
                }
                return new PayService().GetWeixPublicNum(mid, cid);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// 判断是否开启微信登录
        /// </summary>
        /// <param name="mid">供应商mid</param>
        /// <param name="flag">平台(前端写死ios和android)</param>
        /// <param name="version">供应商App版本号</param>
        /// <returns></returns>
        public bool IsOpenWexinLogo(string mid, string flag, string version)
        {
            // Decides whether WeChat login is shown. For flag "ios" the app-verify state is
            // checked first, and a false state returns false at once. Then the utility SystemOpen
            // config is read, keyed by the manufacturer id, or by isOpenWxLogo when mid is blank.
            // Only the exact value "yes" returns true. The flag test is case-sensitive, so "IOS"
            // skips the verify step. Any exception, such as Guid.Parse on a blank iOS mid, returns
            // false.
            try
            {
                //IOS审核时，判断是否需要显示微信登录Logo
                if (flag.Equals("ios"))
                {
                    bool isVerify = new AccountBll().GetAppVerifyState(Guid.Parse(mid), version).Result;
                    //IOS审核状态判断可以，返回不再属于审核状态
                    if (isVerify == false)
                    {
                        return false;
                    }
                }
                string xmlParam = string.Empty;

                if (string.IsNullOrEmpty(mid.Trim()))
                {
                    xmlParam = ConfigHelper.GetConfig("utility", "SystemOpen", "isOpenWxLogo");
                }
                else
                {
                    xmlParam = ConfigHelper.GetConfig("utility", "SystemOpen", mid);
                }
                if (xmlParam == "yes")
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        #endregion

        #region 系统设置数据转换
        /// <summary>
        ///商品列表是否显示SKU
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public string GetAllowProductListSet(string dbkey, string quarazoDataId)
        {
            try
            {
                // Returns the text "true" when the PCProductShow setting is missing or equals
                // PCProductShowSPU, and "false" for any other value or on an exception. The result
                // is plain text, not JSON.
                var allowProductListSet = new SystemSettingBll(dbkey).GetModelByCode("PCProductShow", Guid.Parse(quarazoDataId));
                if (string.IsNullOrEmpty(allowProductListSet) || allowProductListSet == "PCProductShowSPU")
                {
                    return "true";
                }
                return "false";
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return "false";
            }
        }
        /// <summary>
        /// 允许商品打包销售
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public string GetAllowProductPack(string dbkey, string quarazoDataId)
        {
            // Returns the AllowProductPacking setting as stored, with no conversion. A malformed
            // quarazoDataId makes Guid.Parse throw to the caller.
            return new SystemSettingBll(dbkey).GetModelByCode("AllowProductPacking", Guid.Parse(quarazoDataId));
        }
        /// <summary>
        /// 订单确认后，维护人工修改价格
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public string GetAllowOrderUpdateProm(string dbkey, string quarazoDataId)
        {
            // Returns the raw AllowOrderUpdateProm setting; like the other getters here, it does
            // no conversion and no error handling.
            return new SystemSettingBll(dbkey).GetModelByCode("AllowOrderUpdateProm", Guid.Parse(quarazoDataId));
        }
        /// <summary>
        ///允许维护员超额下订单 
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public string GetAllowOrderPriceOverSave(string dbkey, Guid quarazoDataId)
        {
            // Takes the tenant id as a Guid, so no parsing happens here, and returns the raw
            // AllowOrderPriceOverSave text.
            return new SystemSettingBll(dbkey).GetModelByCode("AllowOrderPriceOverSave", quarazoDataId);
        }
        /// <summary>
        ///订单未确认自动取消时间(小时)
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public string GetOrderAutoCancelTime(string dbkey, string quarazoDataId)
        {
            // A missing setting and the text "0" both return an empty string, which
            // GetOrderPayEndTime treats as no automatic cancellation. Any other text, such as
            // "0.0" or "1.5", is returned unchanged. GetOrderPayEndTime converts "0.0" to 0 and
            // returns 0 as well.
            string AutoCancelTime = new SystemSettingBll(dbkey).GetModelByCode("AutoCancelTime", Guid.Parse(quarazoDataId));
            if (string.IsNullOrEmpty(AutoCancelTime) || AutoCancelTime == "0")
            {
                return string.Empty;
            }
            return AutoCancelTime;
        }
        /// <summary>
        ///获取订单未确认自动取消计算剩余时间（秒） 
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="orderItem">订单</param>
        /// <param name="isAllowAutoCancel">是否允许订单自动取消</param>
        /// <param name="autoCanceltime">订单未确认自动取消时间</param>
        /// <returns></returns>
        public int GetOrderPayEndTime(string dbkey, string quarazoDataId, OrderData orderItem, bool isAllowAutoCancel, string autoCanceltime)
        {
            //订单未确认
            if (orderItem.OrderState == (int)Model.Enum.OrderStateEnum.NotConfirmed && orderItem.PaymentState == (int)Model.Enum.PaymentStateEnum.NotPay)
            {
                // Only orders that are both unconfirmed and unpaid get a countdown. Every other
                // order returns 0, and so does a disabled automatic cancellation.
                if (!isAllowAutoCancel)
                {
                    return 0;
                }
                //获取订单在接单时限完成日期
                decimal sysAutoCancelDate = autoCanceltime == string.Empty ? 0 : Transform.TransDecimal(autoCanceltime);
                if (sysAutoCancelDate == 0)
                {
                    return 0;
                }
                // span counts from the order's CreateTime to now. Its days, hours, minutes and
                // seconds are summed back into whole seconds on the next line, so fractions of a
                // second are dropped.
                TimeSpan span = DateTime.Now.Subtract(orderItem.CreateTime);
                // Remaining seconds are the limit in seconds minus the elapsed seconds, rounded to
                // a whole number. Example: autoCanceltime "2" gives 7200; an order created 1 h 30
                // min 15 s ago has 5415 seconds elapsed, so the result is 1785. A limit of "1.5"
                // gives 5400.
                int autoCancelTime = Transform.TransInt32(Math.Round((Transform.TransDecimal(autoCanceltime) * 3600) - Convert.ToDecimal(span.Days * 24 * 60 * 60 + span.Hours * 3600 + span.Minutes * 60 + span.Seconds), 0).ToString());
                // An order already past its limit returns 0 rather than a negative number.
                if (autoCancelTime < 0)
                {
                    autoCancelTime = 0;
                }
                return autoCancelTime;
            }
            return 0;
        }
        /// <summary>
        /// 取消订单超额下单
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool isCkSurpass(string dbkey, Guid quarazoDataId)
        {
            // Reads the AllowSurpass setting and returns true for every value except the exact
            // text "False"; lower-case "false" and an empty string both give true. A null setting
            // makes the Equals call throw, and nothing here catches it.
            string AllowOrderPriceOverSave = new BraveRel.BLL.SystemSettingBll(dbkey).GetModelByCode("AllowSurpass", quarazoDataId);
            if (!AllowOrderPriceOverSave.Equals("False"))
            {
                return true;
            }
            return false;
        }

        #endregion
        #region updateSort
        /// <summary>
        /// 将资讯置顶
        /// </summary>
        /// <param name="dbkey">数据库</param>
        /// <param name="typeId">类型id</param>
        /// <returns></returns>
        public string UpdateSort(string dbkey, string typeId)
        {
            // Delegates to SysNoticeTypeBll.UpdateSort with the numeric type id. On an exception,
            // the exception message replaces the failure message in the response.
            ReturnData result = new ReturnData();
            result.Message = "置顶失败";
            try
            {
                result.Result = new BLL.SysNoticeTypeBll(dbkey).UpdateSort(Transform.TransInt64(typeId));
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
            }
            return JsonConvert.SerializeObject(result);
        }
        #endregion
        #region 资讯管理

        /// <summary>
        /// 获取厂家资讯类型
        /// </summary>
        /// <param name="manufacuturesId">厂家id</param>
        /// <param name="sysUserId">当前操作人</param>
        /// <param name="UserType">用户类型</param>
        /// <returns></returns>
        public string GetNoticTypeList(string dbkey, string manufacuturesId, string sysUserId, int UserType)
        {
            // Returns the manufacturer's notice types as a bare JSON array ordered by OrderIndex,
            // or an empty string when there are none.
            ReturnData result = new ReturnData();
            List<SysNoticeType> noticetypeList = new List<SysNoticeType>();
            noticetypeList = GetSysOtictTypeList(dbkey, manufacuturesId);
            if (noticetypeList != null && noticetypeList.Count > 0)
            {
                result.ReturnObj = noticetypeList;
                return JsonConvert.SerializeObject(noticetypeList);
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取资讯类别列表
        /// </summary>
        /// <param name="manufacuturesId">供应商ID</param>
        /// <returns></returns>
        public System.Collections.Generic.List<SysNoticeType> GetSysOtictTypeList(string dbkey, string manufacuturesId)
        {
            List<SysNoticeType> noticetypeList = new List<SysNoticeType>();

            SysNoticeTypeBll typeBll = new SysNoticeTypeBll(dbkey);
            // Filters types by QuarazoDataId only, with no release condition, and sorts them in
            // memory by ascending OrderIndex.
            noticetypeList = typeBll.GetModelList(string.Format(" QuarazoDataId='{0}'", SqlEscape(manufacuturesId))).OrderBy(a => a.OrderIndex).ToList();
            return noticetypeList;
        }

        /// <summary>
        /// 新增资讯类型
        /// </summary>
        /// <param name="manufacuturesId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public string AddNoticeType(string dbkey, string manufacuturesId, string name, string sysUserId, int UserType)
        {
            // Adds a notice type under a manufacturer unless one with the same name already exists
            // there. Only staff callers face the permission check; other user types go straight to
            // the insert. A duplicate name leaves Result false with the failure message.
            ReturnData result = new ReturnData();
            result.Message = "新增失败";
            //权限判断
            if ((int)AccountTypeEnum.staff == UserType)//权限判断
            {
                bool hasPower = new Account().isCheckPower(dbkey, sysUserId, 510);
                if (!hasPower)
                {
                    result.Message = "没有该操作权限";
                    return JsonConvert.SerializeObject(result);
                }
            }
            try
            {
                SysNoticeTypeBll typeBll = new SysNoticeTypeBll(dbkey);
                bool isExist = typeBll.Exists(string.Format(" QuarazoDataId='{0}' and Name='{1}'", SqlEscape(manufacuturesId), SqlEscape(name)));
                if (!isExist)
                {
                    // The new type takes the largest existing OrderIndex, not one more than it, so
                    // it shares that index with the current last type. Example: existing indices
                    // 1, 2 and 4 give the new type 4; with no types it gets 0.
                    int OrderIndex = 0;
                    List<SysNoticeType> noticetypeList = GetSysOtictTypeList(dbkey, manufacuturesId);
                    if (noticetypeList != null && noticetypeList.Count > 0)
                    {
                        OrderIndex = noticetypeList.OrderByDescending(a => a.OrderIndex).FirstOrDefault().OrderIndex;
                    }
                    SysNoticeType staffmodel = new SysNoticeType();
                    staffmodel.Id = BraveRel.Comm.GetRandomId.CreateModelId();
                    staffmodel.Name = name;
                    staffmodel.Release = true;
                    staffmodel.QuarazoDataId = Transform.TransGuid(manufacuturesId);
                    staffmodel.OrderIndex = OrderIndex;
                    result.Result = new BLL.SysNoticeTypeBll(dbkey).Add(staffmodel);
                }
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 删除资讯类型
        /// </summary>
        /// <param name="typeId"></param>
        /// <param name="manufacuturesId"></param>
        /// <returns></returns>
        public string DeleteNoticeType(string dbkey, string typeId, string manufacuturesId, string sysUserId, int UserType)
        {
            // The response is whatever CheckAndDelete returns, message included. No try block
            // surrounds the call, so its exceptions reach the caller.
            ReturnData result = new ReturnData();
            if ((int)AccountTypeEnum.staff == UserType)//权限判断
            {
                bool hasPower = new Account().isCheckPower(dbkey, sysUserId, 510);
                if (!hasPower)
                {
                    result.Message = "没有该操作权限";
                    return JsonConvert.SerializeObject(result);
                }
            }
            result = new SysNoticeTypeBll(dbkey).CheckAndDelete(Transform.TransInt64(typeId), Transform.TransGuid(manufacuturesId));
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 修改资讯类型
        /// </summary>
        /// <param name="typeId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public string UpdateNoticeType(string dbkey, string typeId, string name, string sysUserId, int UserType)
        {
            // Renames an existing type and leaves its other fields as loaded. A missing type keeps
            // Result false with the failure message.
            ReturnData result = new ReturnData();
            result.Message = "修改失败";
            if ((int)AccountTypeEnum.staff == UserType)//权限判断
            {
                bool hasPower = new Account().isCheckPower(dbkey, sysUserId, 510);
                if (!hasPower)
                {
                    result.Message = "没有该操作权限";
                    return JsonConvert.SerializeObject(result);
                }
            }
            try
            {
                SysNoticeType typeNodel = new SysNoticeTypeBll(dbkey).GetModel(Transform.TransInt64(typeId));
                if (typeNodel != null)
                {
                    typeNodel.Name = name;
                    result.Result = new SysNoticeTypeBll(dbkey).Update(typeNodel);
                }
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
            }
            return JsonConvert.SerializeObject(result);
        }



        /// <summary>
        /// 新增或修改资讯
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="manufacuturesId"></param>
        /// <param name="noticeId"></param>
        /// <param name="title"></param>
        /// <param name="type"></param>
        /// <param name="content"></param>
        /// <param name="sendStaffId"></param>
        /// <param name="sendcustomerId"></param>
        /// <param name="sysUserId"></param>
        /// <param name="userType"></param>
        /// <returns></returns>
        public string SaveNotice(string dbkey, string manufacuturesId, string noticeId, string title, string type, string content, Boolean sendStaffId, Boolean sendcustomerId, string sysUserId, int userType)
        {
            // Creates or edits a notice, depending on whether noticeId already exists. An edit
            // checks the edit permission for staff, adds any newly requested audience tokens to
            // TargetUserId and refreshes UpdateTime. A new notice checks the add permission, uses
            // noticeId as its Id and picks up temporary attachments uploaded under that id. Both
            // paths then write title, type and content, and after a successful save the temporary
            // attachments become permanent.
            ReturnData result = new ReturnData();
            SysNoticeBll noticeBll = new SysNoticeBll(dbkey);
            // The creator account is looked up before any permission check and outside the try
            // block, so a malformed sysUserId, or a failing lookup, throws to the caller.
            string account = GetAccount(dbkey, Guid.Parse(sysUserId), userType);//双方账号
            string targetUserId = string.Empty;//targetUserId
            List<AttachmentDataTemp> tempList = new List<AttachmentDataTemp>();
            SysNotice noticeModel = noticeBll.GetModel(Transform.TransGuid(noticeId));
            if (noticeModel != null)
            {
                result.Message = "修改失败";
                if ((int)AccountTypeEnum.staff == userType) //权限判断
                {
                    bool hasPower = new Account().isCheckPower(dbkey, sysUserId, 50903);
                    if (!hasPower)
                    {
                        result.Message = "没有该操作权限";
                        return JsonConvert.SerializeObject(result);
                    }
                }
                string newtarget = string.Empty;
                // On edit, audience tokens are only added, never removed. With TargetUserId
                // "allStaff" and sendcustomerId true the result is "allStaff,allCustomer";
                // clearing both flags leaves the field unchanged. Contains is a substring test on
                // the whole field.
                if (sendStaffId && (!noticeModel.TargetUserId.Contains("allStaff")))
                {
                    newtarget = newtarget + ",allStaff";
                }
                if (sendcustomerId && (!noticeModel.TargetUserId.Contains("allCustomer")))
                {
                    newtarget = newtarget + ",allCustomer";
                }
                if (!string.IsNullOrEmpty(newtarget))
                {
                    noticeModel.TargetUserId = noticeModel.TargetUserId + newtarget;
                }
                noticeModel.UpdateTime = DateTime.Now;
            }
            else
            {
                noticeModel = new SysNotice();
                result.Message = "新增失败";
                if ((int)AccountTypeEnum.staff == userType) //权限判断
                {
                    bool hasPower = new Account().isCheckPower(dbkey, sysUserId, 50902);
                    if (!hasPower)
                    {
                        result.Message = "没有该操作权限";
                        return JsonConvert.SerializeObject(result);
                    }
                }
                noticeModel.Id = Guid.Parse(noticeId);
                noticeModel.QuarazoDataId = Guid.Parse(manufacuturesId);
                noticeModel.Release = true;
                noticeModel.CreateTime = DateTime.Now;
                noticeModel.UpdateTime = DateTime.Now;
                noticeModel.Creater = account;
                noticeModel.SendUserId = Guid.Parse(manufacuturesId);
                // On add, the audience is rebuilt from the flags: staff only gives allStaff,
                // customers only gives allCustomer, both give allCustomer,allStaff, and neither
                // gives an empty string.
                if (sendStaffId)
                {
                    targetUserId = "allStaff";
                }
                if (sendcustomerId)
                {
                    targetUserId = "allCustomer";
                }
                if (sendcustomerId && sendStaffId)
                {
                    targetUserId = "allCustomer,allStaff";
                }
                noticeModel.TargetUserId = targetUserId;
                // Temporary attachments are looked up by ItemId equal to noticeId, so the client
                // must upload them under the same id it later saves the notice with. On edit
                // tempList stays empty and no attachments are moved.
                tempList = new BLL.AttachmentDataTemp(dbkey).GetModelList(string.Format(" ItemId='{0}'", noticeId));
            }

            try
            {
                noticeModel.Title = title;
                noticeModel.Type = Transform.TransInt64(type);
                noticeModel.Content = content;
                result.Result = noticeBll.Save(noticeModel);
                if (result.Result)
                {
                    //保存附件，删除临时附件表中的数据
                    try
                    {
                        BLL.AttachmentOtherData attribll = new BLL.AttachmentOtherData(dbkey);
                        BLL.AttachmentDataTemp attrTempbll = new BLL.AttachmentDataTemp(dbkey);
                        // Each temporary row is copied into AttachmentOtherData with a new id, and
                        // then the temp rows for that ItemId are deleted. An exception in this
                        // loop is logged without changing Result, so the notice stays saved.
                        for (int i = 0; i < tempList.Count; i++)
                        {
                            AttachmentOtherData attrModel = new AttachmentOtherData();
                            attrModel.Id = Comm.GetRandomId.CreateModelId();
                            attrModel.ItemId = Guid.Parse(tempList[i].ItemId);
                            attrModel.SaveName = tempList[i].SaveName;
                            attrModel.ManufacturersId = tempList[i].ManufacturersId;
                            attrModel.OldName = tempList[i].OldName;
                            attrModel.Size = tempList[i].Size;
                            attrModel.Category = Convert.ToInt32(tempList[i].Category);
                            attribll.Add(attrModel);
                            attrTempbll.DeleteByWhere(string.Format("[ItemId]='{0}'", tempList[i].ItemId));
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }

                }


            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 获取资讯
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="noticeId"></param>
        /// <returns></returns>
        public string GetNotice(string dbkey, string noticeId)
        {
            // Returns the notice as JSON, or an empty string when it is missing. A malformed
            // noticeId throws to the caller.
            SysNotice notice = new SysNoticeBll(dbkey).GetModel(Guid.Parse(noticeId));
            if (notice != null)
            {
                return JsonConvert.SerializeObject(notice);
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取消息类型[1：系统消息]
        /// </summary>
        /// <param name="dbkey"></param>
        /// <returns>消息名称：消息类型</returns>
        public string GetMessgeCategory(string dbkey)
        {
            // Serializes every notice type in this database with no tenant filter.
            return JsonConvert.SerializeObject(new SysNoticeTypeBll(dbkey).GetModelList());
        }

        /// <summary>
        ///  给按数据库类型查询的新接口用
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="userId"></param>
        /// <param name="userType"></param>
        /// <returns></returns>
        public int GeteBussiessNoticeCount(string dbkey, string manufacturersId, string userId, int userType)
        {
            // GetNoticeCategoryList is called with IsBussNotice true and isNotice false, which
            // yields only the business-message category, so the sum is that category's unread
            // count. A null list from a failure inside GetNoticeCategoryList returns 0.
            try
            {
                List<NoticeCategory> nocticeCategory = new List<NoticeCategory>();
                nocticeCategory = GetNoticeCategoryList(dbkey, manufacturersId, userId, userType, true, true, false);
                if (nocticeCategory == null || nocticeCategory.Count == 0)
                {
                    return 0;
                }
                int result = 0;
                for (int i = 0; i < nocticeCategory.Count; i++) result += nocticeCategory[i].NoticeCount;
                return result;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        /// <summary>
        /// 获取资讯分类
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="customerId"></param>
        /// <param name="userType">用户类型[1:供应商,2:客户,3：供应商员工，4：代理商]</param>
        /// <returns>消息信息</returns>
        public string GetNoticeCategory(string dbkey, string manufacturersId, string customerId, int userType)
        {
            // Requests every category with titles (isFlag true, IsBussNotice false) and sorts the
            // entries by Sort. If GetNoticeCategoryList fails and returns null, OrderBy throws and
            // the catch yields an empty string.
            try
            {
                List<NoticeCategory> nocticeCategory = new List<NoticeCategory>();
                nocticeCategory = GetNoticeCategoryList(dbkey, manufacturersId, customerId, userType, true, false, false).OrderBy(a => a.Sort).ToList();
                if (nocticeCategory == null || nocticeCategory.Count == 0)
                {
                    return string.Empty;
                }
                return JsonConvert.SerializeObject(nocticeCategory, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// 获取消息类别
        /// </summary>
        /// <param name="dbkey">数据库类型</param>
        /// <param name="manufacturersId">供应商ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="userType">用户类型</param>
        /// <param name="isFlag">是否需要显示标题名称</param>
        /// <param name="IsBussNotice">是否是供单据通知，true:只查询业务消息，false:查询全部消息</param>
        /// <param name="isNotice">true:仅供客户单据通知调用，false：全部调用</param>
        /// <returns>消息集合</returns>
        public List<NoticeCategory> GetNoticeCategoryList(string dbkey, string manufacturersId, string customerId, int userType, bool isFlag, bool IsBussNotice, bool isNotice = false, bool isSuppler = false)
        {
            // Builds the category list behind the notice screens. It contains a
            // system-announcement entry (Type 100) when neither isNotice nor IsBussNotice is set,
            // and a business-message entry (Type 99) unless isNotice is set. It also has one entry
            // per notice type unless IsBussNotice is set. Each entry carries an unread count;
            // notice-type entries also carry the latest title when isFlag is set. Any exception
            // returns null instead of a partial list.
            List<NoticeCategory> noticecategoryList = new List<NoticeCategory>();
            try
            {
                SysNoticeBll noticeBll = new SysNoticeBll(dbkey);
                SysNoticeReadBll noticeReadBll = new SysNoticeReadBll(dbkey);
                string searchStr = string.Empty;
                CustomerData customerMod = new CustomerData();
                string targetUserType = "allCustomer";
                bool isMultLevelAppPlatform = false;
                // An empty dbkey is resolved from the manufacturer id; if it is still empty, an
                // empty list is returned.
                if (string.IsNullOrEmpty(dbkey))
                {
                    dbkey = new AccountBll().GetDbName(Guid.Parse(manufacturersId));
                }
                if (string.IsNullOrEmpty(dbkey)) return noticecategoryList;
                
                //如果是客户
                if (userType == (int)UserEnum.Customer)
                {
                    customerMod = new CustomerDataBll(dbkey).GetModel(Transform.TransGuid(customerId));
                    if (customerMod == null) return noticecategoryList;

                    // The two alternatives together are true whenever the customer is multi-level,
                    // whichever parent it has. Such customers read notice types from their
                    // ParentId rather than from manufacturersId.
                    if ((customerMod.ParentId != customerMod.ManufacturersId && customerMod.IsMultiLevel) || (customerMod.ParentId == customerMod.ManufacturersId && customerMod.IsMultiLevel))
                    {
                        isMultLevelAppPlatform = true;
                    }
                    if (customerMod.ParentId != customerMod.ManufacturersId && !customerMod.IsMultiLevel)
                    {
                        targetUserType = "allCustomer";
                    }
                }
               
                // For manufacturers and staff, customerMod is a fresh object whose ParentId is set
                // to the manufacturer id, so the filters below use the manufacturer as
                // QuarazoDataId; staff also switch to the allStaff token.
                if (userType==(int)UserEnum.Manufacturers)
                {
                    customerMod.ParentId = Transform.TransGuid(manufacturersId);
                }
                // 员工 在查看用户端发布的资讯时 逻辑要求与客户相同（取ParentId赋值给customerMod，员工显示的时候显示客户的单据信息）
                if (userType == (int)UserEnum.Staff)
                {
                    customerMod.ParentId = Transform.TransGuid(manufacturersId);
                    targetUserType = "allStaff";
                }

                if (userType == (int)UserEnum.Manufacturers)
                {
                    // Manufacturers see every notice of their tenant. Other callers see only
                    // notices whose TargetUserId contains their own id or their group token.
                    searchStr = string.Format(" QuarazoDataId='{0}'  ", customerMod.ParentId);
                }
                else
                {                  
                    searchStr = string.Format(" QuarazoDataId='{2}' and (TargetUserId like '%{0}%' or TargetUserId like '%{1}%')", SqlEscape(customerId), targetUserType, customerMod.ParentId);
                }
                //取消息类型
                List<SysNoticeType> nocticeTypeList = isMultLevelAppPlatform ? new SysNoticeTypeBll(dbkey).GetModelList(string.Format(" QuarazoDataId='{0}'", customerMod.ParentId)) : new SysNoticeTypeBll(dbkey).GetModelList(string.Format(" QuarazoDataId='{0}'", SqlEscape(manufacturersId)));

                int Sort = 0;
                if (nocticeTypeList.Count > 0)
                {
                    // Sort puts the system entry one below the smallest type OrderIndex and the
                    // business entry level with it. Example: type indices 3 and 5 give Sort 2, so
                    // the system entry sorts at 2, the business entry at 3 alongside the first
                    // type, and the second type at 5.
                    Sort = nocticeTypeList.OrderBy(a => a.OrderIndex).FirstOrDefault().OrderIndex - 1;
                }
                if (!isNotice && !IsBussNotice)
                {
                    NoticeCategory noticetypeModel = new NoticeCategory();
                    noticetypeModel.CategoryName = "系统公告";
                    noticetypeModel.Type = 100;
                    noticetypeModel.Idstr = "100";
                    noticetypeModel.Sort = Sort;
                    // isSuppler selects the supply-chain or the customer platform for system
                    // announcements and their unread count. customerId goes through Guid.Parse
                    // here, so a malformed id ends the whole method in the catch.
                    int platform = isSuppler ? (int)PlatformEnum.SupplyChain : (int)PlatformEnum.Customer; // 消息通知，让页面只接送供应链或用户端消息
                    Model.Notice_Sys notices = new AccountBll().GetTopManuSysItem(dbkey, platform, Guid.Parse(customerId), false, true);
                    noticetypeModel.Title = notices != null ? notices.Title : "暂无数据";
                    //获取系统公告的未读数量
                    noticetypeModel.NoticeCount = GetSystemNoReadsCount(dbkey, platform, customerId);
                    noticecategoryList.Add(noticetypeModel);
                }
                //业务消息
                if (!isNotice)
                {
                    NoticeCategory noticebusModel = new NoticeCategory()
                    {
                        CategoryName = "业务消息",
                        Type = 99,
                        Idstr = "99",
                        Sort = Sort + 1,
                        Title = "暂无数据"
                    };
                    // Fetches one bill notice addressed to customerId, newest first, only to get
                    // its title; the unread count comes from a separate query.
                    List<BillNotice> notcieModelList = new BLL.BillNotice(dbkey).GetModelList(1, "*", string.Format("TargetUserId='{0}'", SqlEscape(customerId)), "CreateTime DESC");
                    if (notcieModelList != null && notcieModelList.Count > 0)
                    {
                        noticebusModel.Title = notcieModelList[0].Title;
                    }
                    noticebusModel.NoticeCount = new BillNoticeBll(dbkey).GetNotReadCount(Transform.TransGuid(customerId));
                    noticecategoryList.Add(noticebusModel);
                }
                //其他消息
                if (!IsBussNotice)
                {
                    //处理无消息记录时title不显示
                    for (int i = 0; i < nocticeTypeList.Count; i++)
                    {
                        NoticeCategory noticeModel = new NoticeCategory();
                        noticeModel.Idstr = nocticeTypeList[i].IdStr;
                        noticeModel.Sort = nocticeTypeList[i].OrderIndex;
                        noticeModel.Type = nocticeTypeList[i].Id;
                        if (isFlag)
                        {
                            // The title query runs only when isFlag is set, so count-only callers
                            // skip one query per type; CategoryName is likewise filled only in
                            // that case.
                            string searchStrWhere = searchStr + string.Format(" and Type='{0}'", nocticeTypeList[i].Id);
                            SysNotice noticeModel2 = noticeBll.GetModelList(searchStrWhere).OrderByDescending(a => a.CreateTime).FirstOrDefault();
                            noticeModel.Title = noticeModel2 != null ? noticeModel2.Title : "暂无数据";
                            noticeModel.CategoryName = nocticeTypeList[i].Name;
                        }
                        // Per-type unread counts use the same targetUserType and ParentId as the
                        // title filter, so each count and its latest title refer to the same
                        // audience.
                        noticeModel.NoticeCount = noticeReadBll.GetNoReadCount(dbkey, nocticeTypeList[i].Id, customerId, targetUserType, customerMod.ParentId.ToString());
                        noticecategoryList.Add(noticeModel);
                    }
                }
            }
            catch (Exception ex)
            {
                // Null signals failure to callers. Some test for it; others let a following call
                // throw into their own catch.
                noticecategoryList = null;
                ExceptionHandler.HandleException(ex);
            }
            return noticecategoryList;
        }

        /// <summary>
        /// 单条消息点击后,标记为已读
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        /// <param name="noticeId"></param>
        /// <returns></returns>
        public string InsertLog(string dbkey, string customerId, string noticeId)
        {
            // Returns the bool from GetMarkRead serialized as JSON true or false.
            return JsonConvert.SerializeObject(GetMarkRead(dbkey, customerId, noticeId));
        }

        /// <summary>
        /// 单条消息点击后,标记为已读,公共调用
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        /// <param name="noticeId"></param>
        /// <returns></returns>
        public bool GetMarkRead(string dbkey, string customerId, string noticeId)
        {
            // Records that customerId has read noticeId, adding a read row only when none exists,
            // so repeated calls succeed and report true. Blank arguments return false without
            // touching the database. A null argument makes Trim throw before the try block.
            ReturnData result = new ReturnData();
            if (string.IsNullOrEmpty(customerId.Trim()) || string.IsNullOrEmpty(noticeId.Trim()) || string.IsNullOrEmpty(dbkey.Trim()))
            {
                return result.Result;
            }
            BLL.SysNoticeRead noticeReadBll = new BLL.SysNoticeRead(dbkey);
            try
            {
                if (!noticeReadBll.Exists(string.Format(" CustomerId='{0}' and SysNoticeId='{1}'", SqlEscape(customerId), SqlEscape(noticeId))))
                {
                    SysNoticeRead modle = new SysNoticeRead();
                    modle.Id = Guid.NewGuid();
                    modle.CustomerId = Transform.TransGuid(customerId);
                    modle.SysNoticeId = Transform.TransGuid(noticeId);
                    modle.CreateTime = DateTime.Now;
                    // The read row gets a new random Guid and the current time as its creation
                    // time.
                    result.Result = new BLL.SysNoticeRead(dbkey).Add(modle);
                }
                else
                {
                    result.Result = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return result.Result;
        }

        /// <summary>
        /// 全部已读
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        /// <param name="type">消息类型</param>
        /// <returns></returns>
        public string allRead(string dbkey, string customerId, string type, int usertype)
        {
            // Looks up the customer to get its ParentId, the notice owner, then marks every
            // matching notice of the given type as read by that customer. A missing customer
            // throws inside the try, and Result stays false.
            ReturnData result = new ReturnData();
            try
            {
                CustomerData customerModel = new BLL.CustomerDataBll(dbkey).GetModel(Transform.TransGuid(customerId));
                result.Result = UpdateRead(dbkey, customerModel.ParentId, customerModel.Id, type, usertype);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 全部已读(返回布尔型)
        /// </summary>
        /// <param name="parentId">供应商代码</param>
        /// <param name="quarazoDataId">客户代码</param>
        /// <param name="type">消息类型</param>
        /// <returns></returns>
        public bool UpdateRead(string dbkey, Guid parentId, Guid quarazoDataId, string type, int userType)
        {
            try
            {
                // Marks every notice of one type as read by quarazoDataId. A notice qualifies when
                // parentId owns it and it is addressed to quarazoDataId or to the caller's group
                // token. Notices already read are skipped, so the call can be repeated. It returns
                // true even when nothing matched, and false only when an exception occurs.
                StringBuilder searchStr = new StringBuilder();
                string targetUserType = string.Empty;
                //客户判断
                if (userType == (int)UserEnum.Customer)
                {
                    targetUserType = "allCustomer";
                }
                //代理判断
                else if (userType == (int)UserEnum.Agency)
                {
                    targetUserType = "allAgency";
                }
                //员工判断
                else if (userType == (int)UserEnum.Staff)
                {
                    // For a userType other than customer, agency and staff, targetUserType stays
                    // empty and the pattern becomes LIKE '%%'. That matches every notice of the
                    // type whose TargetUserId is not null.
                    targetUserType = "allStaff";
                }
                searchStr.AppendFormat("[QuarazoDataId]='{0}' AND ([TargetUserId] LIKE '%{1}%' OR [TargetUserId] LIKE '%{2}%') and Type='{3}'", parentId, quarazoDataId, targetUserType, SqlEscape(type));
                //设置全部已读
                var sList = new SysNoticeBll(dbkey).GetModelList(searchStr.ToString());
                BLL.SysNoticeRead modle = new BLL.SysNoticeRead(dbkey);
                for (int i = 0; i < sList.Count(); i++)
                {
                    //判断该通知消息是否被该供应商设置过已读
                    if (!modle.Exists(string.Format("[SysNoticeId]='{0}' AND [CustomerId]='{1}'", sList[i].Id, quarazoDataId)))
                    {
                        // Each notice costs one existence query and possibly one insert, so n
                        // matching notices mean up to 2n database calls.
                        modle.Add(new SysNoticeRead() { Id = Guid.NewGuid(), SysNoticeId = sList[i].Id, CustomerId = quarazoDataId, CreateTime = DateTime.Now });
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }

        /// <summary>
        /// 将某消息标记为已读
        /// </summary>
        /// <param name="billNoticeId"></param>
        /// <returns></returns>
        public string UpdateBillNoticeReadState(string dbkey, string billNoticeId)
        {
            // Sets IsRead=1 on the single bill notice with this id. A blank id leaves Result false
            // without a query; a null id throws on Trim inside the try, which also leaves Result
            // false.
            ReturnData result = new ReturnData();
            try
            {
                BLL.BillNotice BillNoticebll = new BLL.BillNotice(dbkey);
                if (!string.IsNullOrEmpty(billNoticeId.Trim()))
                {
                    result.Result = BillNoticebll.Update("IsRead=1", string.Format(" Id='{0}'", SqlEscape(billNoticeId)));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 将单据通知是设置为已读
        /// </summary>
        /// <param name="CustomerId"></param>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public string UpdateNoticeBuessState(string dbkey, string CustomerId)
        {
            // Sets IsRead=1 on every bill notice whose TargetUserId is this customer, in one
            // update. A blank id leaves Result false without a query.
            ReturnData result = new ReturnData();
            try
            {
                if (!string.IsNullOrEmpty(CustomerId.Trim()))
                {
                    result.Result = new BLL.BillNotice(dbkey).Update("IsRead=1", string.Format(" TargetUserId='{0}'", SqlEscape(CustomerId)));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 获取消息类型枚举的描述
        /// </summary>
        /// <param name="type">消息枚举</param>
        /// <returns></returns>
        public string GetEnumDescirpton(int type)
        {
            // Finds the SysNoticeTypeEnum member whose integer value equals type and returns the
            // text of its Description attribute. No matching member, or a match without the
            // attribute, returns an empty string, and so does any reflection exception.
            string DesStr = string.Empty;
            try
            {
                foreach (object item in System.Enum.GetValues(typeof(Model.Enum.SysNoticeTypeEnum)))
                {
                    int itemValue = Convert.ToInt32(item);//后台任务枚举类型值

                    if (itemValue == type)
                    {

                        // Reflection reaches the enum field by its member name, because attributes
                        // declared on an enum member are only readable from its FieldInfo.
                        FieldInfo field = item.GetType().GetField(item.ToString());
                        object[] btl = field.GetCustomAttributes(typeof(DescriptionAttribute), true);
                        if (btl != null && btl.Length > 0)
                        {
                            DesStr = (btl[0] as DescriptionAttribute).Description;
                            break;
                        }
                    }
                }

            }
            catch (Exception)
            {
                return string.Empty;
            }

            return DesStr;
        }
        #endregion
        #region 资讯管理 
        /// <summary>
        /// 获取咨询内容
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="NoticeId">信息Id</param>
        /// <returns></returns>
        public string GetNoticeData(string dbkey, string NoticeId)
        {
            // Returns one notice as JsonListData. DataTable holds the notice row plus a TypeIdStr
            // text copy of Type, Content holds the name of the notice's type, and DataList holds
            // the attachment list only when attachments exist. A missing notice returns the empty
            // JsonListData.
            JsonListData data = new JsonListData();
            try
            {
                string searchStr = string.Empty;
                searchStr = string.Format(" Id='{0}'", SqlEscape(NoticeId));
                DataTable dt = new SysNoticeBll(dbkey).GetList(searchStr);
                if (dt != null && dt.Rows.Count > 0)
                {
                    //增加类型字段，替换转成数字型的类型
                    dt.Columns.Add("TypeIdStr", typeof(string));
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Copying Type into a string column lets the type id travel as text in the
                        // JSON alongside the numeric Type.
                        dr["TypeIdStr"] = dr["Type"].ToString();
                    }
                    data.IsExistsData = true;
                    data.RecoudCount = 0;
                    data.DataTable = dt;
                    // Content carries the type name here; the notice's own text is in the Content
                    // column of DataTable. A missing type row throws at this point, and the
                    // response is the partly filled data object.
                    data.Content = new SysNoticeTypeBll(dbkey).GetModel(Transform.TransInt64(dt.Rows[0]["Type"].ToString())).Name;
                    data.Message = "";
                    List<AttachmentOtherData> attachments = new List<AttachmentOtherData>();
                    attachments = new BLL.AttachmentOtherData(dbkey).GetModelList(string.Format(" ItemId='{0}' and Category={1}", SqlEscape(NoticeId), (int)Model.Enum.AttachmentEnum.SysNotice));
                    List<object> resultdata = new List<object>();
                    if (attachments != null && attachments.Count > 0)
                    {
                        resultdata.Add(attachments);
                        data.DataList = resultdata;//附件数量
                    }
                }

            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
        }

        /// <summary>
        /// 根据类别查询获取资讯数据列表
        /// </summary>
        /// <param name="dbkey">数据库标记</param>
        /// <param name="manufacturersId">供应商ID</param>
        /// <param name="sysUserId">当前操作人</param>
        /// <param name="pageSize">每页显示行数</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="UserType">[1:供应商，2:客户，3:供应商员工]</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="Type">分类id</param>
        /// <returns></returns>
        public string GetSuNoticeList(string dbkey, string manufacturersId, string sysUserId, int pageSize, int pageIndex, int UserType, string startDate, string endDate, string Type, string title, int status,bool isSupplier)
        {
            // Pages the notices a manufacturer owns for the management list, joined to the type
            // name, with optional filters by type, title, release status and creation date. Staff
            // without the view permission get an empty JsonListData. FileCount is selected as the
            // constant 0 and is not filled in later.
            JsonListData data = new JsonListData();
            if ((int)AccountTypeEnum.staff == UserType && !new Account().isCheckPower(dbkey, sysUserId, 50901))
            {
                return JsonConvert.SerializeObject(data);
            }
            
            CustomerData customerModel = null;
            if (UserType == (int)UserEnum.Customer && isSupplier)
            {
                customerModel = new BLL.CustomerData(dbkey).GetModel(Guid.Parse(sysUserId));
            }
            // All filters are formatted into a SELECT statement that GetSysNoticePageList pages,
            // sorted by CreateTime descending.
            StringBuilder searchstr = new StringBuilder();
            searchstr.Append(string.Format(" select SysNotice.Id,SysNotice.QuarazoDataId,SysNotice.CreateTime,SysNotice.Creater,SysNotice.Content,SysNotice.Title,SysNotice.Type,SysNotice.Release,SysNoticeType.Name as NoticeCategoryName,0 as FileCount from SysNotice inner join SysNoticeType on SysNotice.Type=SysNoticeType.Id where SysNotice.QuarazoDataId='{0}'", SqlEscape(manufacturersId)));
            //搜素条件
            if (!string.IsNullOrEmpty(Type.Trim()))
            {
                // Type and title are trimmed while the filter is built, before the try block, so
                // null values throw to the caller.
                searchstr.Append(string.Format(" and SysNotice.Type='{0}'", SqlEscape(Type)));
            }
            if (!string.IsNullOrEmpty(title.Trim()))
            {
                searchstr.Append(string.Format(" and SysNotice.title like '%{0}%'", SqlEscape(title)));
            }
            //0：取消该公告，1：发布该公告，2：全部
            if (status != 2)
            {
                // status 2 adds no Release filter; any other value is written into the comparison
                // as a number, so 0 selects withdrawn notices and 1 published ones.
                searchstr.Append(string.Format(" and SysNotice.Release = {0}", status));
            }
            // With both dates, the range runs from the start date to the day after the end date,
            // so notices created on the end day are included. With one date, CreateTime is
            // converted to yyyy-mm-dd text (style 23) and compared as a string. The lone end bound
            // carries a time part, so that text comparison still includes the whole end day.
            // Unparsable dates throw before the try block.
            if (!string.IsNullOrEmpty(endDate.Trim()) && !string.IsNullOrEmpty(startDate.Trim()))
            {
                searchstr.Append(string.Format(" and (CreateTime between CONVERT(varchar(100),'{0}', 23) and CONVERT(varchar(100),'{1}', 23) ) ", Convert.ToDateTime(startDate).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(endDate).AddDays(1).ToString("yyyy-MM-dd HH:mm:ss")));
            }
            else
            {
                if (!string.IsNullOrEmpty(startDate))
                {
                    searchstr.Append(string.Format(" and (CONVERT(varchar(100),CreateTime, 23)>='{0}')", Convert.ToDateTime(startDate).ToString("yyyy-MM-dd")));
                }
                if (!string.IsNullOrEmpty(endDate))
                {
                    searchstr.Append(string.Format(" and (CONVERT(varchar(100),CreateTime, 23)<='{0}')", Convert.ToDateTime(endDate).ToString("yyyy-MM-dd HH:mm:ss")));
                }
            }
            int recoudCount = 0;
            try
            {
                DataTable dt = new SysNoticeReadBll(dbkey).GetSysNoticePageList(searchstr.ToString(), "CreateTime desc", pageSize, pageIndex, out  recoudCount);
                if (dt != null && dt.Rows.Count > 0)
                {
                    data.IsExistsData = true;
                    data.RecoudCount = recoudCount;
                    data.DataTable = dt;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());


        }
        /// <summary>
        /// 消费者查询资讯列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="customerId"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="UserType"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public string GetNoticeList(string dbkey, string manufacturersId, string customerId, int pageSize, int pageIndex, int UserType, string startDate, string endDate, string Type, bool isSupplier)
        {
            // Pages the notices one user can see, with a per-row isRead flag and an attachment
            // count. Customers are tied to their parent, manufacturers to themselves, and staff
            // match on the allStaff token. When the caller is supplier-side and is a manufacturer
            // or a multi-level customer, the owner filter uses that parent id; otherwise it uses
            // manufacturersId.
            JsonListData data = new JsonListData();//返回的结果
            string targetUserType = "allCustomer";//默认值是查询所有的客户
            bool isMultLevelAppPlatform = false;
            CustomerData customerModel = null;
            string parentId = string.Empty;
            if (UserType == (int)UserEnum.Customer)
            {
                // The second lookup's result is the one used. A missing customer throws on the
                // property reads below, before any try block.
                customerModel = new CustomerDataBll(dbkey).GetModel(Transform.TransGuid(customerId));
                customerModel = new BLL.CustomerData(dbkey).GetModel(Transform.TransGuid(customerId));
                if ((customerModel.ParentId != customerModel.ManufacturersId && customerModel.IsMultiLevel) || (customerModel.ParentId == customerModel.ManufacturersId && customerModel.IsMultiLevel))
                {
                    isMultLevelAppPlatform = true;
                    targetUserType = "allCustomer";
                }
                if (customerModel.ParentId != customerModel.ManufacturersId && !customerModel.IsMultiLevel)
                {
                    targetUserType = "allCustomer";
                }
                parentId=customerModel.ParentId.ToString();
            }
            if (UserType == (int)UserEnum.Manufacturers)
            {
                parentId = manufacturersId;
            }
            if (UserType == (int)UserEnum.Staff)
            {
                targetUserType = "allStaff";
            }
            // Ids are escaped once here, so the statements below can format them in directly; Type
            // is escaped where it is used.
            parentId = SqlEscape(parentId);
            manufacturersId = SqlEscape(manufacturersId);
            customerId = SqlEscape(customerId);
            StringBuilder searchstr = new StringBuilder();

            if ((UserType == (int)UserEnum.Manufacturers || isMultLevelAppPlatform) && isSupplier)
            {
                // isRead is computed in SQL as the text 'true' or 'false', depending on whether a
                // SysNoticeRead row links this notice to customerId.
                searchstr.Append(string.Format(" select SysNotice.Id,SysNotice.QuarazoDataId,SysNotice.CreateTime,SysNotice.Creater,SysNotice.Content,SysNotice.Title,SysNotice.Type,SysNoticeType.Name as NoticeCategoryName,0 as FileCount,case when (select COUNT(*) from SysNoticeRead where SysNotice.Id=SysNoticeRead.SysNoticeId and SysNoticeRead.CustomerId='{0}')>0 then 'true' else 'false' end as isRead from SysNotice  inner join SysNoticeType on SysNotice.Type=SysNoticeType.Id where SysNotice.QuarazoDataId='{1}' ", customerId, parentId));
                searchstr.Append(string.Format("  and   (SysNotice.TargetUserId like'%{0}%' or SysNotice.TargetUserId  like '%{1}%' )  ", customerId, targetUserType));
            }
            else
            {
                searchstr.Append(string.Format(" select SysNotice.Id,SysNotice.QuarazoDataId,SysNotice.CreateTime,SysNotice.Creater,SysNotice.Content,SysNotice.Title,SysNotice.Type,SysNoticeType.Name as NoticeCategoryName,0 as FileCount,case when (select COUNT(*) from SysNoticeRead where SysNotice.Id=SysNoticeRead.SysNoticeId and SysNoticeRead.CustomerId='{0}')>0 then 'true' else 'false' end as isRead from SysNotice  inner join SysNoticeType on SysNotice.Type=SysNoticeType.Id ", customerId));
                searchstr.Append(string.Format(" where SysNotice.QuarazoDataId='{0}' and   (SysNotice.TargetUserId like'%{1}%' or SysNotice.TargetUserId  like '%{2}%' )  ", manufacturersId, customerId, targetUserType));
            }
            //搜素条件
            if (!string.IsNullOrEmpty(Type.Trim()))
            {
                searchstr.Append(string.Format(" and SysNotice.Type='{0}'", SqlEscape(Type)));
            }

            if (!string.IsNullOrEmpty(endDate.Trim()) && !string.IsNullOrEmpty(startDate.Trim()))
            {
                searchstr.Append(string.Format(" and (CreateTime between CONVERT(varchar(100),'{0}', 23) and CONVERT(varchar(100),'{1}', 23) ) ", Convert.ToDateTime(startDate).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(endDate).AddDays(1).ToString("yyyy-MM-dd HH:mm:ss")));
            }
            else
            {
                if (!string.IsNullOrEmpty(startDate))
                {
                    searchstr.Append(string.Format(" and (CONVERT(varchar(100),CreateTime, 23)>='{0}')", Convert.ToDateTime(startDate).ToString("yyyy-MM-dd")));
                }
                if (!string.IsNullOrEmpty(endDate))
                {
                    searchstr.Append(string.Format(" and (CONVERT(varchar(100),CreateTime, 23)<='{0}')", Convert.ToDateTime(endDate).ToString("yyyy-MM-dd HH:mm:ss")));
                }
            }
            int recoudCount = 0;
            try
            {
                DataTable dt = new SysNoticeReadBll(dbkey).GetSysNoticePageList(searchstr.ToString(), "CreateTime desc", pageSize, pageIndex, out  recoudCount);
                if (dt != null && dt.Rows.Count > 0)
                {
                    BLL.AttachmentOtherData fileCountBll = new BLL.AttachmentOtherData(dbkey);
                    // FileCount is filled after paging, with one attachment query per row on the
                    // page, counting attachments of the SysNotice category.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        dt.Rows[i]["FileCount"] = fileCountBll.GetModelList(string.Format("  ItemId='{0}' and Category={1} ", dt.Rows[i]["Id"].ToString(), (int)Model.Enum.AttachmentEnum.SysNotice)).Count;
                    }
                    data.IsExistsData = true;
                    data.RecoudCount = recoudCount;
                    data.DataTable = dt;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
        }
        #endregion
        #region 新版将个人中心的资讯、业务消息合并至资讯，且按以前分类方式查询页面显示最新的N条记录
        /// <summary>
        /// 按类型分页查询
        /// </summary>
        /// <param name="mid">供应商id</param>
        /// <param name="customerId">当前用户id</param>
        /// <param name="pagesize">页面大小</param>
        /// <param name="pageindex">页码</param>
        /// <param name="type">查询类型</param>
        /// <returns></returns>
        /// 
        /// 点击分类跳转查看全部按类型分页
        public string GetNoticeCategoryPageList(string mid, string customerId, int pagesize, int pageindex, string type)
        {
            // Resolves the database key from mid and delegates to GetCategoryPageList. Any
            // exception there, including a missing customer, gives an empty JsonListData with the
            // shared date settings. A malformed mid throws here, before the try.
            string dbkey = new AccountBll().GetDbName(Guid.Parse(mid));
            JsonListData result = new JsonListData();
            try
            {
                result = GetCategoryPageList(dbkey, customerId, pagesize, pageindex, type);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
        }

        /// <summary>
        ///  客户端查询全部消息读取状态，分页查询
        /// </summary>
        /// <param name="dbkey">数据库key</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="pagesize">页大小</param>
        /// <param name="pageindex">页码</param>
        /// <param name="type">查询类型，默认null，请选择客户页面数据，传入295（表供估），其他参数按以前查询方式</param>
        /// <returns></returns>
        public JsonListData GetCategoryPageList(string dbkey, string customerId, int pagesize, int pageindex, string type)
        {
            // Pages the customer's notices, returning only CreateTime and the isRead flag for each
            // row. The owner is the customer's ParentId, the audience match is the customer id or
            // allCustomer, and a non-empty type narrows the results to one notice type. The
            // customer lookup is outside the try, so a missing customer throws to the caller.
            JsonListData data = new JsonListData();
            CustomerData customerModel = new BLL.CustomerDataBll(dbkey).GetModel(Transform.TransGuid(customerId));
            string targetUserType = "allCustomer";//默认值是查询所有的客户
            StringBuilder searchstr = new StringBuilder();
            searchstr.Append(string.Format(" select SysNotice.CreateTime, case when (select COUNT(*) from SysNoticeRead where SysNotice.Id=SysNoticeRead.SysNoticeId and SysNoticeRead.CustomerId='{0}')>0 then 'true' else 'false' end as isRead from SysNotice  inner join SysNoticeType on SysNotice.Type=SysNoticeType.Id ", SqlEscape(customerId)));
            if (!string.IsNullOrEmpty(type))
            {
                searchstr.Append(string.Format(" where  SysNotice.QuarazoDataId='{0}' and SysNotice.Type='{1}'", customerModel.ParentId, SqlEscape(type)));
            }
            else
            {
                searchstr.Append(string.Format(" where  SysNotice.QuarazoDataId='{0}'", customerModel.ParentId));
            }
            searchstr.Append(string.Format(" and (SysNotice.TargetUserId like'%{0}%' or SysNotice.TargetUserId  like '%{1}%' )  ", SqlEscape(customerId), targetUserType));
            int recoudCount = 0;
            try
            {
                DataTable dt = new SysNoticeReadBll(dbkey).GetSysNoticePageList(searchstr.ToString(), "CreateTime desc", pagesize, pageindex, out recoudCount);
                if (dt != null && dt.Rows.Count > 0)
                {
                    data.IsExistsData = true;
                    data.RecoudCount = recoudCount;
                    data.DataTable = dt;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return data;
        }

        public string GetNoticeBuisessPageList(string dbkey, string manufacturersId, string customerId, int pagesize, int pageindex, int userType, bool isSupplier)
        {
            // Pages bill notices, the business messages, for one viewer. Manufacturers see their
            // tenant's notices not flagged IsCustomerMs. Customers see notices addressed to them
            // under their parent, limited to IsCustomerMs=1 unless they are supplier-side. Staff
            // see notices addressed to them under the manufacturer. Other user types, or a
            // customer who cannot be found, build no filter and get an empty result.
            JsonListData data = new JsonListData();
            StringBuilder sb = new StringBuilder();
            int recoudCount = 0;
            try
            {
                //将客户端查询通知过滤掉供应链多级逻辑
                //以客户身份登陆查看业务消息时，按我的权限查看，不要查下级
                if (userType == (int)UserEnum.Manufacturers)
                {
                    //供应商身份
                    sb.Append($" QuarazoDataId='{SqlEscape(manufacturersId)}' AND [IsCustomerMs]=0 ");
                }
                else if (userType == (int)UserEnum.Customer)
                {
                    CustomerData customerModel = new BLL.CustomerDataBll(dbkey).GetModel(Transform.TransGuid(customerId));
                    if (customerModel != null)
                    {
                        if (isSupplier)
                        {
                            //客户身份切换供应链身份
                            sb.Append($"   TargetUserId='{SqlEscape(customerId)}' and QuarazoDataId='{customerModel.ParentId}'  ");
                        }
                        else
                        {
                            //客户身份
                            sb.Append($"   TargetUserId='{SqlEscape(customerId)}' and QuarazoDataId='{ customerModel.ParentId }' AND [IsCustomerMs]=1 ");
                        }
                    }
                }
                else if (userType == (int)UserEnum.Staff)
                {
                    sb.Append($"   TargetUserId='{SqlEscape(customerId)}' and QuarazoDataId='{SqlEscape(manufacturersId)}'");
                }
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    DataTable dt = new BLL.BillNotice(dbkey).GetList(sb.ToString(), " CreateTime desc", pagesize, pageindex, out  recoudCount);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        //供应链添加业务数据列
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Remark is overwritten with the OrderId text on every row, so clients
                            // read the related order id from Remark.
                            dt.Rows[i]["Remark"] = dt.Rows[i]["OrderId"].ToString();
                        }
                        data.IsExistsData = true;
                        data.RecoudCount = recoudCount;
                        data.DataTable = dt;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
        }


        /// <summary>
        /// 获取是否存在未读资讯、消息（两个调用）
        /// </summary>
        /// <param name="dbkey">数据库key</param>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="userType">类型(1厂家2客户3员工4代理商)</param>
        /// <returns></returns>
        public int GetExistMessage(string dbkey, string manufacturersId, string customerId, int userType)
        {
            // Sums unread counts over the full category list of system announcements, business
            // messages and every notice type; isFlag is false, so no titles are loaded. A failure
            // inside GetNoticeCategoryList returns null and gives 0.
            int result = 0;
            try
            {
                List<NoticeCategory> nocticeCategory = new List<NoticeCategory>();
                nocticeCategory = GetNoticeCategoryList(dbkey, manufacturersId, customerId, userType, false, false, false);
                if (nocticeCategory != null)
                {
                    for (int i = 0; i < nocticeCategory.Count; i++) result += nocticeCategory[i].NoticeCount;
                }
                return result;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }
        /// <summary>
        /// 供应链获取资讯最新记录数（3.5.0迭代）
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="customerId"></param>
        /// <param name="userType"></param>
        /// <returns></returns>
        public int GetSuNoticeCount(string dbkey, string manufacturersId, string customerId, int userType)
        {
          // With isNotice true, GetNoticeCategoryList skips the system and business entries and
          // returns only notice-type entries; the loop still excludes any entry with Type 99. This
          // method has no try block, so a null list from a failure would throw here.
          List<NoticeCategory> nocticeCategory = new List<NoticeCategory>();
            nocticeCategory = GetNoticeCategoryList(dbkey, manufacturersId, customerId, userType, false, false, true);
            int result = 0;
            for (int i = 0; i < nocticeCategory.Count; i++)
            {
                if (nocticeCategory[i].Type != 99)
                {
                   result += nocticeCategory[i].NoticeCount;
                }              
            }
            return result;
        }

        /// <summary>
        /// 返回供应商未读消息数量
        /// </summary>
        /// <param name="dbkey">数据库Key</param>
        /// <param name="manufacturersId">供应商ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="userType">用户类型[1供应商,2客户3员工4代理商]</param>
        /// <param name="isSuppler">是否是来自供应链</param>
        /// <returns></returns>
        public int GetisSuplierExistMessage(string dbkey, string manufacturersId, string customerId, int userType, bool isSuppler)
        {
            // Returns the total unread count for a supplier-side badge. Users other than
            // manufacturers get the sum over all categories from GetNoticeCategoryList, with
            // isSuppler choosing the platform for system announcements. Manufacturers get only
            // their unread system announcements. A missing or "undefined" customerId returns 0,
            // and a total at or below 0 also returns 0.
            int result = 0;
            try
            {
                // The literal text "undefined" is treated as a missing value, for customerId here
                // and for dbkey below.
                if (string.IsNullOrEmpty(customerId) || customerId == "undefined")
                {
                    return 0;
                }
                // customerId is known to be non-empty at this point, so only an empty or
                // "undefined" dbkey leads to resolving it from manufacturersId.
                if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(customerId) || dbkey == "undefined")
                {
                    //供应商Id获取dbkey
                   
                        dbkey = new BLL.AccountBll().GetDB(Guid.Parse(manufacturersId));
                   
                }
                if (string.IsNullOrEmpty(dbkey))
                {
                    return 0;
                }
                if (userType != (int)UserEnum.Manufacturers)
                {
                    List<NoticeCategory> nocticeCategory = new List<NoticeCategory>();
                    nocticeCategory = GetNoticeCategoryList(dbkey, manufacturersId, customerId, userType, false, false, false,isSuppler);

                    if (nocticeCategory != null)
                    {
                        for (int i = 0; i < nocticeCategory.Count; i++)
                        {
                            // Both branches add the count, so every category contributes whatever
                            // the user type.
                            if (userType == (int)UserEnum.Customer && isSuppler)
                            {
                                if (nocticeCategory[i].Type == 99)
                                {
                                    result += nocticeCategory[i].NoticeCount;
                                }
                                else
                                {
                                    result += nocticeCategory[i].NoticeCount;
                                }
                            }
                            else
                            {
                                result += nocticeCategory[i].NoticeCount;
                            }
                        }
                    }
                }
                //供应商端消息个数
                if (userType == (int)UserEnum.Manufacturers)
                {
                    //供应商端系统公告未读消息计算
                    int platform =isSuppler ? (int)PlatformEnum.SupplyChain : (int)PlatformEnum.Customer;
                    result += GetSystemNoReadsCount(dbkey, platform, customerId);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            if (result <= 0)
            {
                return 0;
            }
            return result;
        }

        #endregion

        #region 平台发送资讯
        /// <summary>
        ///  供应商发送当前用户未读取的资讯
        /// </summary>
        /// <param name="dbkey">数据库类型</param>
        /// <param name="customerId">接受的客户端ID（客户也可以是厂家）</param>
        /// <returns></returns>
        public DataTable GetManuSendNoticeDt(string dbkey, string customerId, int UserType)
        {
            // Returns up to 10 unread, released popup notices addressed to the user, newest first,
            // as the DataTable from page 1 of GetSysNoticePageList. The owner is the customer's
            // parent for customers, the staff account's parent for staff, and the user's own id
            // for manufacturers. It returns null when no owner can be found or an exception
            // occurs.
            try
            {
                CustomerData customerModel = null;
                string targetUserType = "allCustomer";
                string parentId = string.Empty;
                if (UserType == (int)UserEnum.Customer)
                {
                    customerModel = new BLL.CustomerData(dbkey).GetModel(Transform.TransGuid(customerId));
                    // The null-conditional keeps a missing customer from throwing; parentId
                    // becomes null and no query is built.
                    parentId = customerModel?.ParentId.ToString();
                }
                if (UserType == (int)UserEnum.Staff)
                {
                    LoginData staim = new AccountBll().GetAccountInfo(Guid.Parse(customerId));
                    // Staff are resolved through the account store rather than the tenant
                    // database, and a missing account again leaves parentId null.
                    parentId = staim?.ParentId.ToString();
                    targetUserType = "allStaff";
                }
                if (UserType == (int)UserEnum.Manufacturers)
                {
                    parentId = customerId;
                    targetUserType = "allCustomer";
                }
                StringBuilder searchstr = new StringBuilder();
                if (!string.IsNullOrEmpty(parentId))
                {
                    searchstr.Append(string.Format(" select SysNotice.Id,SysNotice.QuarazoDataId,SysNotice.CreateTime,SysNotice.Content,SysNotice.Title,case when (select COUNT(*) from SysNoticeRead where SysNotice.Id=SysNoticeRead.SysNoticeId and SysNoticeRead.CustomerId='{0}')>0 then 'true' else 'false' end as isRead from SysNotice  ", SqlEscape(customerId)));
                    // The NOT IN subquery on SysNoticeRead excludes notices already read by the
                    // same customerId, so every returned row has isRead 'false'.
                    searchstr.Append(string.Format(" where SysNotice.IsPopup=1 and SysNotice.Release=1 and SysNotice.QuarazoDataId='{0}' and SysNotice.Id not in(select SysNoticeId  from SysNoticeRead where SysNotice.Id=SysNoticeRead.SysNoticeId and SysNoticeRead.CustomerId in('{1}')) and (SysNotice.TargetUserId like '%{2}%' or SysNotice.TargetUserId like '%{3}%')  ", SqlEscape(parentId), SqlEscape(customerId), targetUserType, SqlEscape(customerId)));
                }
                int recoudCount = 0;
                if (!string.IsNullOrEmpty(searchstr.ToString()))
                {
                    return new SysNoticeReadBll(dbkey).GetSysNoticePageList(searchstr.ToString(), "CreateTime desc", 10, 1, out recoudCount);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }
        #endregion
        #region 供应商提示  Notice_Sys

        /// <summary>
        /// 供应商根据厂家ID获取列表
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="type">1.供应链 2.客户</param>
        /// <returns></returns>
        /// 
        /// 系统公告面向平台，所以入参要按平台区分 3.6.0
        public string GetSystemNoticeList(string manufacturersId, string userId, int type, string orderby, int pagesize, int pageIndex)
        {
            try
            {
                // Pages released platform-wide system announcements of one type, marks those this
                // user has read and adds an attachment count. Blank or "undefined" ids return an
                // empty string, and so does an empty page.
                if (string.IsNullOrEmpty(manufacturersId) || string.IsNullOrEmpty(userId) || userId == "undefined" || manufacturersId == "undefined")
                {
                    return string.Empty;
                }
                AccountBll acBll = new AccountBll();
                int recoudCount = 0;
                // The announcements come from the shared account store, while read records come
                // from the manufacturer's own database, resolved through GetDbName.
                List<Model.Notice_Sys> sysList = acBll.GetManuSysList(string.Format("Type={0} and Release=1", type), orderby, pagesize, pageIndex, out recoudCount);
                SystemNoticeReadBll noticeReadBll = new SystemNoticeReadBll(acBll.GetDbName(Guid.Parse(manufacturersId)));
                //获取系统公告的已读记录
                List<Guid> modelMs = noticeReadBll.GetModelList($"[CustomerId]='{SqlEscape(userId)}' and Type={type}").Select(a => a.SysNoticeId).ToList();
                for (int i = 0; i < sysList.Count; i++)
                {
                    // The total record count is copied onto every item because the response is a
                    // bare list with no wrapper for paging data.
                    sysList[i].RecoudCount = recoudCount;
                    sysList[i].FileCount = acBll.GetSysAttachmentList($"[Category]={(int)Model.Enum.AttachmentEnum.Sys} AND [ItemId]='{sysList[i].Id}'").Count();
                    if (modelMs.Contains(sysList[i].Id))
                    {
                        sysList[i].IsRead = true;
                    }
                }
                if (sysList != null && sysList.Count() > 0)
                {
                    return JsonConvert.SerializeObject(sysList, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取系统公告内容
        /// </summary>
        /// <param name="type">1.供应链 2.客户</param> 
        /// <param name="noticeid">id</param>
        /// <returns></returns>
        public string GetSystemNotice(int type,  string noticeid)
        {
            try
            {
                // AttachmentList is set to null rather than an empty list when the announcement
                // has no attachments.
                Model.Notice_Sys model = new AccountBll().GetManuSysItem(Guid.Parse(noticeid), type);
                if (model != null)
                {
                    List<AttachmentOtherData> atlist = new AccountBll().GetSysAttachmentList($"[Category]={(int)Model.Enum.AttachmentEnum.Sys} AND [ItemId]='{model.Id}'");
                    model.AttachmentList = atlist.Count > 0 ? atlist : null;
                    return JsonConvert.SerializeObject(model, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate()); ;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 供应商根据当前用户mid获取列表
        /// </summary>
        /// <returns></returns>
        public string GetSystemNewNoticeList(string dbkey, int type, string userId, int userType)
        {

            try
            {
                // Builds the popup list for a user. It holds up to five system announcements from
                // GetTopManuSysItemList, tagged as System notices, followed by unread customer
                // notices from GetManuSendNoticeDt, tagged with Notice_Type 1. An empty dbkey or
                // an empty user id returns an empty string, and a malformed userId throws in
                // Guid.Parse and also ends in an empty string.
                if (string.IsNullOrEmpty(dbkey) || Guid.Parse(userId) == Guid.Empty)
                {
                    return string.Empty;
                }
                List<Model.Notice_Sys> sysList = null;
                // parentId and ManufacturersId are set per account type and compared below. A
                // manufacturer always equals itself. A customer matches only when its own Id
                // equals its ManufacturersId, and staff compare their parent with their
                // manufacturer. An unknown account leaves both as Guid.Empty, which also compare
                // equal.
                Guid parentId = Guid.Empty;//判断是平台系统公告还是客户系统公告
                Guid ManufacturersId = Guid.Empty;
                LoginData userData = new AccountBll().GetAccountInfo(Transform.TransGuid(userId));
                // A missing account becomes an empty LoginData, so the type checks below fall
                // through without dereferencing null.
                userData = userData == null ? new LoginData() : userData;
                if (userData.Type == (int)UserEnum.Customer)
                {
                    parentId = userData?.Id ?? Guid.Empty;
                    ManufacturersId = userData?.ManufacturersId ?? Guid.Empty;
                }
                else if (userData.Type == (int)UserEnum.Staff)
                {
                    parentId = userData?.ParentId ?? Guid.Empty;
                    ManufacturersId = userData?.ManufacturersId ?? Guid.Empty;
                }
                else if (userData.Type == (int)UserEnum.Manufacturers)
                {
                    Guid? admin1 = userData?.Id ?? Guid.Empty;
                    parentId = (Guid)admin1;
                    ManufacturersId = (Guid)admin1;
                }
                sysList = new AccountBll().GetTopManuSysItemList(dbkey, ManufacturersId == parentId, type, Guid.Parse(userId), 5, isPopup: true);
                if (sysList != null && sysList.Count > 0)
                {
                    AccountBll acBll = new AccountBll();
                    AttachmentOtherDataBll attsBull = new AttachmentOtherDataBll(dbkey);//附件表

                    for (int i = 0; i < sysList.Count; i++)
                    {
                        sysList[i].Notice_Type = (int)Model.Enum.Notice_TypeCode.System;
                    }

                }

                // A null list is replaced by an empty one, so customer notices can still be
                // appended and the response is at least an empty JSON array.
                sysList = sysList == null ? new List<Model.Notice_Sys>() : sysList;
                //供应商端需添加客户向供应商发送的广播
                DataTable manuSendDt = GetManuSendNoticeDt(dbkey,userId, userType);
                //将客户通知推送处理
                if (manuSendDt != null && manuSendDt.Rows.Count > 0)
                {
                    for (int i = 0; i < manuSendDt.Rows.Count; i++)
                    {
                        // Rows with empty Content are skipped and do not appear in the popup list.
                        if (!string.IsNullOrEmpty(manuSendDt.Rows[i]["Content"].ToString()))
                        {
                            Model.Notice_Sys noticeSys = new Model.Notice_Sys();
                            //客户通知
                            noticeSys.Notice_Type = 1;
                            noticeSys.Title = manuSendDt.Rows[i]["Title"].ToString();
                            noticeSys.Content = manuSendDt.Rows[i]["Content"].ToString();
                            noticeSys.Id = Transform.TransGuid(manuSendDt.Rows[i]["Id"].ToString());
                            noticeSys.CreateTime = Transform.TransDateTime(manuSendDt.Rows[i]["CreateTime"].ToString());
                            sysList.Add(noticeSys);
                        }
                    }
                }
                if (sysList != null)
                {
                    return JsonConvert.SerializeObject(sysList, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        #endregion

        #region  标记已读
        /// <summary>
        /// 标记已读
        /// </summary>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="noticeId">系统公告ID</param>
        /// <param name="userId">读取消息用户的mid</param>
        /// <param name="type">表示供应链还是客户（数据库中有对应的记录）</param>
        /// <param name="noticeType">前端传入的Notice_Type,0表示系统公告，1表示客户公告</param>
        /// <returns></returns>
        public bool MarkRead(string manufacturersId, string noticeId, string userId, int type, int noticeType, bool isAll)
        {
            // Marks one or more notices read for userId. noticeId counts as a batch only when
            // splitting it gives more than two pieces: "a" and "a,b" take the single route, "a,b,"
            // the batch route. In a batch, each id is treated as a system announcement if
            // GetManuSysItem finds it, otherwise as a customer notice, and each group is marked
            // through its own store. The single route uses noticeType: 0 for system announcements,
            // 1 for customer notices.
            try
            {
                string dbkey = new AccountBll().GetDbName(Guid.Parse(manufacturersId));
                bool isForummulti = false;
                string[] noticeIdForArr = null;
                if (!string.IsNullOrWhiteSpace(noticeId))
                {
                    if (!noticeId.Contains(','))
                    {
                        // Appending a comma makes a single id split into two pieces, the id and an
                        // empty string; the noticeType 1 branch later strips this comma with
                        // Substring. A null or blank noticeId leaves noticeIdForArr null, so the
                        // Length read below throws and the catch returns false.
                        noticeId = noticeId + ",";
                    }
                    noticeIdForArr = noticeId.Split(',');
                }
                if (noticeIdForArr.Length > 1)
                {
                    isForummulti = (noticeIdForArr.Length - 1) > 1 ? true : false;
                }
                string systemstr = string.Empty;
                string customerStr = string.Empty;
                if (isForummulti)
                {
                    try
                    {
                        // Length - 1 skips the last piece, which in the trailing-comma form is the
                        // empty string after the final comma. Example: "a,b," splits into a, b and
                        // an empty entry, and the loop classifies a and b.
                        for (int i = 0; i < noticeIdForArr.Length - 1; i++)
                        {
                            //订单，通知判断
                            if (new AccountBll().GetManuSysItem(Guid.Parse(noticeIdForArr[i])) != null)
                            {
                                systemstr = systemstr + noticeIdForArr[i] + ",";
                            }
                            else
                            {
                                customerStr = customerStr + noticeIdForArr[i] + ",";
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // If classification fails partway, both strings fall back to the entire
                        // input, so every id is then sent to both the system and the customer
                        // marking paths.
                        ExceptionHandler.HandleException(ex);
                        systemstr = noticeId;
                        customerStr = noticeId;
                    }
                }
                if (isForummulti)
                {
                    //系统公告主ID集合
                    bool isResult = false;
                    if (!string.IsNullOrEmpty(systemstr))
                    {
                        string[] noticeSysId = null;
                        if (!string.IsNullOrWhiteSpace(systemstr))
                        {
                            if (!systemstr.Contains(','))
                            {
                                systemstr = systemstr + ",";
                            }
                            noticeSysId = systemstr.Split(',');
                        }
                        // isResult takes the system-store result first, and the customer block
                        // below can only set it to true. With both groups present, the method
                        // returns true if every customer mark succeeds or else if the system mark
                        // succeeded.
                        isResult = new SystemNoticeReadBll(dbkey).MarkRead(Guid.Parse(userId), noticeSysId, true, type, true);
                    }
                    //客户公告
                    if (!string.IsNullOrEmpty(customerStr) && customerStr.Contains(','))
                    {
                        string[] customerSysId = null;
                        customerSysId = customerStr.Split(',');
                        int count = 0;
                        //循环插入
                        for (int i = 0; i < customerSysId.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(customerSysId[i]))
                            {
                                if (GetMarkRead(dbkey, userId, customerSysId[i].ToString()))
                                {
                                    count++;
                                }
                            }
                        }
                        // When built by the loop above, customerStr ends with a comma, so the
                        // split has one empty trailing entry and Length - 1 equals the number of
                        // ids; every one of them must succeed. Example: "x,y," needs count 2.
                        if (count == customerSysId.Length - 1)
                        {
                            isResult = true;
                        }
                    }

                    return isResult;
                }
                //单条记录
                else
                {
                    // noticeType 0 passes the split id array, including its trailing empty entry,
                    // to SystemNoticeReadBll.MarkRead as a single record. Any noticeType other
                    // than 0 or 1 returns false.
                    if (noticeType == 0)//系统公告
                    {
                        string[] noticeSysId = null;
                        if (!string.IsNullOrWhiteSpace(noticeId))
                        {
                            if (!noticeId.Contains(','))
                            {
                                noticeId = noticeId + ",";
                            }
                            noticeSysId = noticeId.Split(',');
                        }
                        return new SystemNoticeReadBll(dbkey).MarkRead(Guid.Parse(userId), noticeSysId, false, type, true);
                    }
                    else if (noticeType == 1 && !string.IsNullOrEmpty(noticeId))
                    {
                        // Removes the last character, the comma appended earlier, before marking
                        // the customer notice read. Example: "a" became "a," above and is "a"
                        // again here.
                        noticeId = noticeId.Substring(0, noticeId.Length - 1);
                        //判断是否为配置，是业务消息不调用该方法
                        return GetMarkRead(dbkey, userId, noticeId);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return false;

        }
        #endregion
        #region 先获取最新记录数（3.5.0迭代）
        /// <summary>
        /// 获取系统公告未读数
        /// </summary>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="userId">通知消息目标用户的mid</param>
        /// <param name="type">Notice_Sys的Type字段</param>
        /// <returns></returns>
        public int GetSystemNoReadCount(string manufacturersId, int type, string userId)
        {
            // Counts unread system announcements of one type for userId in the manufacturer's
            // database. The first argument to GetNotReadCount is true when the passed manufacturer
            // id equals the parent derived from the user's account. That holds for the
            // manufacturer itself, for a staff member whose parent is that manufacturer, and for a
            // customer whose own id equals it. Results at or below 0 return 0.
            string dbkey = new AccountBll().GetDbName(Guid.Parse(manufacturersId));
            Guid ParentId = Guid.Empty;
            Guid ManufacturersId = Transform.TransGuid(manufacturersId);
            LoginData userData = new AccountBll().GetAccountInfo(Transform.TransGuid(userId));
            userData = userData == null ? new LoginData() : userData;
            if (userData.Type == (int)UserEnum.Customer)
            {
                ParentId = userData?.Id ?? Guid.Empty;
            }
            else if (userData.Type == (int)UserEnum.Staff)
            {
                ParentId = userData?.ParentId ?? Guid.Empty;
            }
            else if (userData.Type == (int)UserEnum.Manufacturers)
            {
                Guid? admin1 = userData?.Id ?? Guid.Empty;
                ParentId = (Guid)admin1;
            }
            int num = new SystemNoticeReadBll(dbkey).GetNotReadCount(ManufacturersId == ParentId, Guid.Parse(userId), type);
            if (num <= 0) return 0;
            return num;
        }
        /// <summary>
        /// (3.5.0迭代）
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="type"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public int GetSystemNoReadsCount(string dbkey, int type, string userId)
        {
            // Gives the same count as GetSystemNoReadCount, but compares against the manufacturer
            // id stored on the user's account rather than a passed one, and takes the database key
            // from the caller. An unknown or missing account leaves both ids as Guid.Empty, which
            // compare equal, so the flag is true. Guid.Parse(userId) is not caught here; both
            // callers in this class catch it.
            Guid ParentId = Guid.Empty;
            Guid ManufacturersId = Guid.Empty;
            LoginData userData = new AccountBll().GetAccountInfo(Transform.TransGuid(userId));
            userData = userData == null ? new LoginData() : userData;
            if (userData.Type == (int)UserEnum.Customer)
            {
                ParentId = userData?.Id ?? Guid.Empty;
                ManufacturersId = userData?.ManufacturersId ?? Guid.Empty;
            }
            else if (userData.Type == (int)UserEnum.Staff)
            {
                ParentId = userData?.ParentId ?? Guid.Empty;
                ManufacturersId = userData?.ManufacturersId ?? Guid.Empty;
            }
            else if (userData.Type == (int)UserEnum.Manufacturers)
            {
                Guid? admin1 = userData?.Id ?? Guid.Empty;
                ParentId = (Guid)admin1;
                ManufacturersId = (Guid)admin1;
            }
            int num = new SystemNoticeReadBll(dbkey).GetNotReadCount(ManufacturersId == ParentId, Guid.Parse(userId), type);
            if (num <= 0) return 0;
            return num;
        }
        #endregion
        #region 企业简讯 企业描述
        /// <summary>
        /// 企业简讯
        /// </summary>
        public string GetSmallInfo(string mid, string affidataId)
        {
            // Returns shop profile settings, first for the (mid, affidataId) pair and, when that
            // is absent and the two ids differ, for (mid, mid). A hit is mapped to
            // WXSmallShopInfoConfigDto with Result true. A miss returns an empty dto and leaves
            // Result unset.
            ReturnData result = new ReturnData();
            try
            {
                AccountBll bll = new AccountBll();
                Guid midGiid = Transform.TransGuid(mid);
                Guid affidataIdGuid = Transform.TransGuid(affidataId);
                //优先级：查供应链客户端的配置 其次 查供应链供应商端的配置
                var info = bll.GetWXSmallShopInfoConfigList(midGiid, affidataIdGuid).FirstOrDefault();

                //如果供应链客户端没有配置，则找供应链供应商端的配置
                if (info == null && midGiid != affidataIdGuid)
                {
                    info = bll.GetWXSmallShopInfoConfigList(midGiid, midGiid).FirstOrDefault();
                }

                if (info != null)
                {
                    result.Result = true;
                    result.ReturnObj = Comm.Utility.ObjectToObject<WXSmallShopInfoConfigDto>(info);
                }
                else
                {
                    result.ReturnObj = new WXSmallShopInfoConfigDto();
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                result.Result = false;
            }

            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 获取企业描述
        /// </summary>
        public string GetCompanyDescription(string manufacturersId)
        {
            // Without a manufacturer id, the description comes from the utility CompanyDescription
            // config, with a fixed fallback text when that is empty. With an id, it is the
            // manufacturer's CompanyDescription. An unknown manufacturer leaves Result false with
            // the failure message.
            ReturnData result = new ReturnData()
            {
                Message = "调用失败"
            };
            try
            {
                if (string.IsNullOrEmpty(manufacturersId))
                {
                    string desc = ConfigHelper.GetConfig("utility", "CompanyDescription", "Name");
                    if (string.IsNullOrEmpty(desc)) desc = "示例企业";
                    result.Result = true;
                    result.Message = "成功";
                    result.ReturnObj = new { desc = desc };
                }
                else
                {
                    Manufacturers manufacturers = new AccountBll().GetManufacturers(Transform.TransGuid(manufacturersId));
                    if (manufacturers != null)
                    {
                        result.Result = true;
                        result.Message = "成功";
                        result.ReturnObj = new { desc = manufacturers.CompanyDescription };
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return JsonConvert.SerializeObject(result);
        }
        #endregion

        #region 根据主机连接字符串获取数据库列表
        public void GetDbList()
        {
            // Delegates to AccountBll.GetDBList and discards anything it produces; this method
            // returns nothing.
            new AccountBll().GetDBList();
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal; for
            // example O'Neil becomes O''Neil. null stays null and formats as empty text in
            // string.Format. Other characters, including % and _ inside LIKE patterns, are left as
            // they are.
            return value == null ? null : value.Replace("'", "''");
        }

    }

}
