/*
 * Publishes staff, department, role, app-setting, message-category and notice operations as ASMX
 * web methods over the business layer's SystemService. Each method creates a fresh SystemService,
 * passes its parameters on unchanged, and writes the result straight into the HTTP response. Every
 * method except HelloWorld is void and ends the response itself, so the caller gets the service's
 * raw output as UTF-8 text instead of a framework-serialized reply. The class holds no fields, so
 * no state carries from one call to the next and the methods can be called in any order.
 * Identifiers such as mid, dbkey, affidataId and sysUserId get no checks here.
 */
using LitJson;
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Configuration;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.WebService
{
    /// <summary>
    /// These attributes publish the class as an ASMX service declared to conform to WS-I Basic
    /// Profile 1.1. ToolboxItem(false) keeps the class out of the visual designer toolbox.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WelleLixSystemWebService : System.Web.Services.WebService
    {
        /// <summary>
        /// HelloWorld is the only method that returns its value rather than writing to Response, so
        /// ASP.NET serializes the constant string in its normal web-service format. It touches no
        /// business logic and no SystemService.
        /// </summary>
        [WebMethod]
        public string HelloWorld()
        {
            // The constant is returned as is, and the framework wraps it in the reply format the
            // caller requested.
            return "Hello World";
        }

        /// <summary>
        /// Saves one staff record. staffJson and roleStr are not parsed or validated here;
        /// SystemService.SaveStaff receives them as raw strings. The isUpdate flag is forwarded
        /// untouched, and the description says it marks an edit of an existing staff member rather
        /// than a new one. mid and sysUserId identify the company and the logged-in operator.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：保存员工信息</b><br/>
                                        <b>mid:</b> 厂家/经销商id <br />
                                        <b>staffJson:</b> 员工信息 <br />
                                        <b>isUpdate:</b> 是否是更新员工信息 <br />
                                        <b>sysUserId:</b> 当前登录者id <br />
                                        
        </div>")]
        public void SaveStaff(string mid, string staffJson, string roleStr, bool isUpdate, string sysUserId)
        {
            // A new service object is built on every request and dropped when the method ends, so
            // concurrent requests never share one instance through this class.
            SystemService service = new SystemService();

            // Charset and ContentEncoding are set before anything is written, so Chinese text in
            // the result is encoded as UTF-8 and the Content-Type header advertises the same
            // charset. They must be set before any output is sent. Every method below repeats this
            // pair in the same order.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Response.Write takes whatever SaveStaff returns, and that result becomes the entire
            // response body. Nothing is added around it.
            Context.Response.Write(service.SaveStaff(mid, staffJson, roleStr, isUpdate, sysUserId));
            // Response.End stops the request right after the write; in ASP.NET Framework it does
            // this by raising ThreadAbortException. This keeps the ASMX pipeline from appending
            // its own serialized reply to the raw text. Each void method in the class finishes
            // this way.
            Context.Response.End();
        }
        #region [禁用启用员工账号]
        /// <summary>
        /// Toggles a staff account's enabled state in one call. According to the description, isBan
        /// true disables the account and false enables it again, so the same endpoint covers both
        /// directions.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：禁用，启用员工账号</b><br/>
                                        <b>mid:</b> 厂家/经销商id <br />
                                        <b>staffId:</b> 员工id <br />
                                        <b>isBan:</b> 执行禁用还是启用，true标识禁用 <br />
                                        <b>sysUserId:</b> 当前登录者id <br />
                                        
        </div>")]
        public void UpdateBan(string mid, string staffId, bool isBan, string sysUserId)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The four arguments go to the service in the same order the web method declares them.
            Context.Response.Write(service.UpdateBan(mid, staffId, isBan, sysUserId));
            Context.Response.End();
        }
        #endregion

        #region [删除员工账号]
        /// <summary>
        /// Deletes the staff account identified by staffId within the company mid. sysUserId is
        /// forwarded with it as the operator.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：删除员工账号</b><br/>
                                        <b>mid:</b> 厂家/经销商id <br />
                                        <b>staffId:</b> 员工id <br />
                                        <b>sysUserId:</b> 当前登录者id <br />
                                        
        </div>")]
        public void DeleteStaff(string mid, string staffId, string sysUserId)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.DeleteStaff(mid, staffId, sysUserId));
            Context.Response.End();
        }
        #endregion

        #region [获取员工列表]
        /// <summary>
        /// Returns one page of staff for the company mid. searchWhere and orderby are free-form
        /// strings handed straight to the service. pageSize and pageindex are not range-checked
        /// here, so zero or negative values reach the service as given. According to the
        /// description, isSearch tells the service whether a search is being run.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：删除员工账号</b><br/>
                                        <b>mid:</b> 厂家/经销商id <br />
                                        <b>searchWhere:</b> 搜索条件 <br />
                                        <b>orderby:</b> 排序值 <br />
                                        <b>pageSize:</b> 每页条数 <br />
                                        <b>pageindex:</b> 第几页 <br />
                                        <b>isSearch:</b> 是否是执行搜索 <br />
                                        
        </div>")]
        public void GetStaffList(string mid, string searchWhere, string orderby, int pageSize, int pageindex, bool isSearch)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The six arguments go across in declaration order, so the two paging integers stay in
            // pageSize, pageindex order.
            Context.Response.Write(service.GetStaffList(mid, searchWhere, orderby, pageSize, pageindex, isSearch));
            Context.Response.End();
        }
        #endregion

        #region [获取员工详情]
        /// <summary>
        /// Fetches the details of one staff member by staffId within the company mid.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取员工信息</b><br/>
                                        <b>mid:</b> 厂家/经销商id <br />
                                        <b>staffId:</b> 员工id <br />                                        
        </div>")]
        public void GetStaff(string mid, string staffId)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetStaff(mid, staffId));
            Context.Response.End();
        }
        #endregion

        #region [获取某员工的数据权限]
        /// <summary>
        /// Returns the data scope assigned to one staff member. Per the description, this is either
        /// a list of departments or a list of customers, depending on how that staff member's
        /// access was set up.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取员工指定的数据权限（返回指定部门的部门列表，或指定客户的客户列表）</b><br/>
                                        <b>mid:</b> 厂家/经销商id <br />
                                        <b>staffId:</b> 员工id <br />                                        
        </div>")]
        public void GetStaffDataPower(string mid, string staffId)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetStaffDataPower(mid, staffId));
            Context.Response.End();
        }
        #endregion

        #region [获取部门列表]
        /// <summary>
        /// Lists the departments of a company. Only mid reaches the service, so the list is not
        /// narrowed to any one staff member.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取部门列表</b><br/>
                                        <b>mid:</b> 厂家/经销商id <br />
                                        <b>staffId:</b> 员工id <br />                                        
        </div>")]
        public void GetDepartmentList(string mid)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The service call takes mid alone, matching the method's single parameter.
            Context.Response.Write(service.GetDepartmentList(mid));
            Context.Response.End();
        }
        #endregion

        #region [获取级别数据列表]
        /// <summary>
        /// Lists the level records defined for the company mid. No paging or filter arguments
        /// exist, so the service decides how much is returned.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取级别列表</b><br/>
                                        <b>mid:</b> 厂家/经销商id <br />                                     
        </div>")]
        public void GetLevelDataList(string mid)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetLevelDataList(mid));
            Context.Response.End();
        }
        #endregion

        #region [获取公司下所有的角色数据列表]
        /// <summary>
        /// Lists every role the company mid has defined, as named by its region heading. Callers
        /// such as a staff editor can use it to offer choices for SaveStaff's roleStr.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取角色列表</b><br/>
                                        <b>mid:</b> 厂家/经销商id <br />                                     
        </div>")]
        public void GetPowerRoleDataList(string mid)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetPowerRoleDataList(mid));
            Context.Response.End();
        }
        #endregion

        #region [获取自动更新app设置]
        /// <summary>
        /// Passes mid, the isAutoupdate flag and sysUserId to the service method of the same name.
        /// Per the region heading, this concerns the app auto-update setting.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：自动更新配置</b><br/>
                                        <b>dbkey:</b> 数据库   <br />
                                        
        </div>")]
        public void GetappVersionUpdate(string mid, bool isAutoupdate, string sysUserId)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetappVersionUpdate(mid, isAutoupdate, sysUserId));
            Context.Response.End();
        }
        #endregion

        #region ============================================APP接口================================================
        /// <summary>
        /// Tells an iOS client whether its build is currently in store review. Per the description,
        /// the answer is true while under review and false otherwise. The app's owning manufacturer
        /// or dealer (affidataId) and the iOS version string are the only inputs, and version is
        /// not parsed here.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：IOS的APP是否正在审核中(true:正在审核中，false:不在审核中)</b><br/>
                                        <b>affidataId:</b> 当前APP的所属厂家或经销商的ID   <br />
                                        <b>version:</b> 当前APP的IOS版本号 <br />
                                        
        </div>")]
        public void GetIOSAppVerifyState(string affidataId, string version)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The version text is forwarded exactly as sent, so any comparison against stored
            // versions happens in the service.
            Context.Response.Write(service.GetIOSAppVerifyState(affidataId, version));
            Context.Response.End();
        }


        /// <summary>
        /// Takes the same affidataId and version pair as GetIOSAppVerifyState but calls the
        /// service's GetIOSAppIsHiddenScanCode, so the two answers come from separate service
        /// methods.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：IOS的APP是否正在审核中(true:正在审核中，false:不在审核中)</b><br/>
                                        <b>affidataId:</b> 当前APP的所属厂家或经销商的ID   <br />
                                        <b>version:</b> 当前APP的IOS版本号 <br />
                                        
        </div>")]
        public void GetIOSAppIsHiddenScanCode(string affidataId, string version)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetIOSAppIsHiddenScanCode(affidataId, version));
            Context.Response.End();
        }


        /// <summary>
        /// Reports whether the WeChat-linked app may log in. Per the description, mid is the
        /// manufacturer, cid is the manufacturer or dealer, and flag tells Android from iOS. The
        /// version string is also forwarded.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取微信App是否允许登录</b><br/>
                                        <b>mid:</b> 厂家Id   <br />
                                        <b>cid:</b> 厂家或经销商Id  <br />  
                                        <b>flag:</b> 安卓或ios  <br />  
        </div>")]
        public void GetWeixPublicNumApp(string mid, string cid, string flag, string version)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The web method name and the service method name differ here. The call goes to
            // SystemService.GetWeixAppLogo, with the four arguments in declaration order.
            Context.Response.Write(service.GetWeixAppLogo(mid, cid, flag, version));
            Context.Response.End();
        }

        /// <summary>
        /// Returns the time limit for paying an order. dbkey and manufacuturesId are forwarded; the
        /// name keeps its spelling in both the web signature and the service call.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取订单支付限制时间</b><br/>                                                                               
        </div>")]
        public void GetOrderAutoCancelTime(string dbkey, string manufacuturesId)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetOrderAutoCancelTime(dbkey, manufacuturesId));
            Context.Response.End();
        }
        #endregion

        #region [置顶分类]
        /// <summary>
        /// Moves a category to the top of its sort order. The category is identified only by typeId
        /// within the dbkey data source, so no ordering value comes from the caller.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：置顶分类</b><br/>
                                        <b>mid:</b> 厂家Id   <br />
                                        
                                        
        </div>")]
        public void UpdateSort(string dbkey, string typeId)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.UpdateSort(dbkey, typeId));
            Context.Response.End();
        }
        #endregion

        #region [消息分类]

        /// <summary>
        /// Lists message categories for manufacuturesId as seen by sysUserId. UserType is an
        /// integer the service receives unchanged, along with the user id.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取消息分类列表</b><br/>
                                        <b>mid:</b> 厂家Id   <br />
                                        <b>manufacturersId:</b> 厂家Id、经销商   <br />
                                        <b>登录用户:</b>   员工Id <br />  
                                        
        </div>")]
        public void GetNoticTypeList(string dbkey, string manufacuturesId, string sysUserId, int UserType)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetNoticTypeList(dbkey, manufacuturesId, sysUserId, UserType));
            Context.Response.End();
        }


        /// <summary>
        /// Creates a message category with the given name. This layer does not check for empty or
        /// duplicate names before calling the service.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：新增消息分类</b><br/>
                                        <b>manufacturersId:</b> 厂家Id、经销商   <br />
                                        <b>登录用户:</b>   员工Id <br />  
                                        
        </div>")]
        public void AddNoticeType(string dbkey, string manufacuturesId, string name, string sysUserId, int UserType)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.AddNoticeType(dbkey, manufacuturesId, name, sysUserId, UserType));
            Context.Response.End();
        }

        /// <summary>
        /// Deletes the message category typeId. manufacuturesId, sysUserId and UserType travel with
        /// it, so the service can scope the delete to the owner and the operator.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：删除消息分类</b><br/>
 
                                        <b>manufacturersId:</b> 厂家Id、经销商   <br />
                                        <b>登录用户:</b>   员工Id <br />  
                                        
        </div>")]
        public void DeleteNoticeType(string dbkey, string typeId, string manufacuturesId, string sysUserId, int UserType)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.DeleteNoticeType(dbkey, typeId, manufacuturesId, sysUserId, UserType));
            Context.Response.End();
        }


        /// <summary>
        /// Renames the category typeId. Unlike AddNoticeType and DeleteNoticeType, it passes no
        /// manufacuturesId, so the category is picked out by typeId and dbkey alone.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：修改消息分类</b><br/>
                                        <b>manufacturersId:</b> 厂家Id、经销商   <br />
                                        <b>登录用户:</b>   员工Id <br />  
                                        
        </div>")]
        public void UpdateNoticeType(string dbkey, string typeId, string name, string sysUserId, int UserType)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.UpdateNoticeType(dbkey, typeId, name, sysUserId, UserType));
            Context.Response.End();
        }
        #endregion

        #region [新增或修改消息通知]

        /// <summary>
        /// Creates or updates a notice, depending on noticeId. Per the description, sendStaffId and
        /// sendcustomerId are booleans: true means send to all staff or all customers, not an id.
        /// title, type and content are forwarded as raw strings.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：新增或修改消息通知</b><br/>
                                        <b>mid:</b> 厂家Id   <br />
                                        <b>manufacturersId:</b> 厂家Id、经销商   <br />
                                        <b>noticeId:</b> 消息通知Id <br />  
                                        <b>title:</b> 通知标题   <br />
                                        <b>type:</b> 通知类型   <br />
                                        <b>content:</b> 消息通知内容 <br />  
                                        <b>sendStaffId:</b> 是否指定全部员工  true 表示是 <br />
                                        <b>sendcustomerId:</b> 是否指定全部客户 true 表示是   <br />
                                        <b>sysUserId:</b> 登录用户 <br />  
                                        <b>userType:</b> 用类型 <br />  
                                        
        </div>")]
        public void SaveNotice(string dbkey, string manufacuturesId, string noticeId, string title, string type, string content, bool sendStaffId, bool sendcustomerId, string sysUserId, int userType)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // All ten arguments go to SaveNotice in the same order as the web signature, with
            // userType last.
            Context.Response.Write(service.SaveNotice(dbkey, manufacuturesId, noticeId, title, type, content, sendStaffId, sendcustomerId, sysUserId, userType));
            Context.Response.End();
        }
        #endregion

        #region [获取营销物科，政策发文，最新通知，公司制度]

        /// <summary>
        /// Fetches the notice groups named in the region heading (marketing materials, policy
        /// documents, latest notices, company rules) for customerId. customerId can be a customer
        /// or a staff id, and userType is passed alongside it.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取记录营销物科，政策发文，最新通知，公司制度</b><br/>
                                        <b>mid:</b> 厂家Id   <br />
                                        <b>manufacturersId:</b> 厂家Id、经销商   <br />
                                        <b>customerId:</b> 客户 、 员工Id <br />  
                                        
        </div>")]
        public void GetNoticeCategory(string dbkey, string manufacturersId, string customerId, int userType)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetNoticeCategory(dbkey, manufacturersId, customerId, userType));
            Context.Response.End();
        }
        #endregion

        #region [记录营销物科，政策发文，最新通知，公司制度已读标识]
        /// <summary>
        /// Records that customerId has read the notice noticeId, per the description. Each call
        /// forwards exactly one notice id.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：记录营销物科，政策发文，最新通知，公司制度已读标识</b><br/>
                                       
                                        <b>customerId:</b> 客户/经销商Id  <br />  
                                        <b>noticeId: 点击读取的消息数据id</b>
        </div>")]
        public void InsertLog(string dbkey, string customerId, string noticeId)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.InsertLog(dbkey, customerId, noticeId));
            Context.Response.End();
        }

        #endregion

        #region [更改业务消息已读标识]
        /// <summary>
        /// Marks one business message, billNoticeId, as read. Only dbkey and that id are forwarded,
        /// so no user id accompanies the change.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：更改业务消息已读标识</b><br/>
                                       
                                        <b>billNoticeId: 点击读取的业务消息数据id</b>
        </div>")]
        public void UpdateBillNoticeReadState(string dbkey, string billNoticeId)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.UpdateBillNoticeReadState(dbkey, billNoticeId));
            Context.Response.End();
        }
        #endregion

        #region [更改业务消息全部已读标识]
        /// <summary>
        /// Marks every business message for customerId as read in one call. This is the bulk
        /// counterpart of UpdateBillNoticeReadState.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：更改业务消息全部变为已读标识</b><br/>
                                        <b>dbkey:</b> 厂家Id   <br /> 
                                        <b>customerId: 客户/经销商</b>
        </div>")]
        public void UpdateNoticeBuessState(string dbkey, string customerId)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.UpdateNoticeBuessState(dbkey, customerId));
            Context.Response.End();
        }
        #endregion

        #region [更改公告通知全部已读标识]
        /// <summary>
        /// Marks all announcements of one type as read for customerId. userType is forwarded so the
        /// service knows which kind of user customerId refers to.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：更改公告通知全部变为已读标识</b><br/>
                                        <b>customerId: 客户/经销商</b>
                                        <b>type: 公告类型</b>
        </div>")]
        public void allRead(string dbkey, string customerId, string type, int userType)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.allRead(dbkey, customerId, type, userType));
            Context.Response.End();
        }
        #endregion

        #region [读取某条营销物科，政策发文，最新通知，公司制度的详情数据]
        /// <summary>
        /// Returns the full record of a single notice by NoticeId. It is the detail call behind the
        /// list endpoints below.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：读取某条营销物科，政策发文，最新通知，公司制度的详情数据</b><br/>
                                        <b>NoticeId: 点击读取的消息数据id</b>
        </div>")]
        public void GetNoticeData(string dbkey, string NoticeId)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetNoticeData(dbkey, NoticeId));
            Context.Response.End();
        }
        #endregion

        #region [获取营销物科，政策发文，最新通知，公司制度的列表]
        /// <summary>
        /// Returns one page of notices. Per the description, the Type string "0" asks for all
        /// categories. startDate and endDate are strings that are not parsed here. isSupplier is
        /// the last argument, and paging values are not range-checked.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取营销物科，政策发文，最新通知，公司制度的列表</b><br/>
                                        <b>manufacturersId:</b> 厂家Id/经销商Id   <br /> 
                                        <b>customerId: 厂家/客户/经销商Id/员工Id</b>
                                        <b>type:读取的消息类型（1,2,3,4）</b>
                                        <b>pageSize:</b> 每页显示数   <br /> 
                                        <b>pageIndex:第几页</b>
                                        <b>userType:登录用户类型</b>
                                        <b>Type:查询的通知分类，查询所有值为0</b>
        </div>")]
        public void GetNoticeList(string dbkey, string manufacturersId, string customerId, int pageSize, int pageIndex, int userType, string startDate, string endDate, string Type, bool isSupplier)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The argument order matches the web signature exactly, with Type passed as a string
            // and isSupplier last.
            Context.Response.Write(service.GetNoticeList(dbkey, manufacturersId, customerId, pageSize, pageIndex, userType, startDate, endDate,Type,isSupplier));
            Context.Response.End();
        }
        #endregion

        #region [获取消息列表]
        /// <summary>
        /// Takes the same inputs as GetNoticeList plus a title filter and an integer status. It
        /// calls the service's GetSuNoticeList, with title and status placed between Type and
        /// isSupplier.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取消息列表</b><br/>
                                        <b>manufacturersId:</b> 厂家Id/经销商Id   <br /> 
                                        <b>customerId: 厂家/客户/经销商Id/员工Id</b>
                                        <b>type:读取的消息类型（1,2,3,4）</b>
                                        <b>pageSize:</b> 每页显示数   <br /> 
                                        <b>pageIndex:第几页</b>
                                        <b>userType:登录用户类型</b>
                                        <b>Type:查询的通知分类，查询所有值为0</b>
        </div>")]
        public void GetSuNoticeList(string dbkey, string manufacturersId, string customerId, int pageSize, int pageIndex, int userType, string startDate, string endDate, string Type, string title, int status, bool isSupplier)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetSuNoticeList(dbkey, manufacturersId, customerId, pageSize, pageIndex, userType, startDate, endDate, Type,title,status,isSupplier));
            Context.Response.End();
        }
        #endregion


        #region [获取营销物科，政策发文，最新通知，公司制度的列表]
        /// <summary>
        /// A paged notice list keyed by mid instead of dbkey. It has no date, user-type or supplier
        /// filters; type selects one of the values listed in the description.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取营销物科，政策发文，最新通知，公司制度的列表</b><br/>
                                        <b>mid:</b> 厂家Id   <br /> 
                                        <b>customerId: 客户/经销商Id</b>
                                        <b>type:读取的消息类型（1,2,3,4）</b>
        </div>")]
        public void GetNoticeCategoryPageList(string mid, string customerId, int pagesize, int pageindex, string type)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetNoticeCategoryPageList(mid, customerId, pagesize, pageindex, type));
            Context.Response.End();
        }
        #endregion

        #region [获取业务消息列表]
        /// <summary>
        /// Returns one page of business messages for customerId under manufacturersId. userType and
        /// isSupplier are forwarded after the paging values.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取业务消息列表</b><br/>
                                        <b>mid:</b> 厂家Id   <br /> 
                                        <b>customerId: 客户/经销商Id</b>
        </div>")]
        public void GetNoticeBuisessPageList(string dbkey, string manufacturersId, string customerId, int pagesize, int pageindex, int userType,bool isSupplier)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetNoticeBuisessPageList(dbkey, manufacturersId, customerId, pagesize, pageindex, userType, isSupplier));
            Context.Response.End();
        }
        #endregion

        #region [获取当前是否存在系统消息或业务消息(弃用)]
        /// <summary>
        /// Its description marks it as deprecated. GetisSuplierExistMessage takes the same inputs
        /// plus a supplier flag.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取当前是否存在系统消息或业务消息(弃用)</b><br/>
                                        <b>mid:</b> 厂家Id   <br /> 
                                        <b>customerId: 客户/经销商Id</b>
        </div>")]
        public void GetExistMessage(string dbkey, string manufacturersId, string customerId, int userType)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetExistMessage(dbkey, manufacturersId, customerId, userType));
            Context.Response.End();
        }
        #endregion

        #region [获取未读系统消息条数]
        /// <summary>
        /// Returns the number of unread system messages. The identity parameter here is userId,
        /// which goes to the service along with manufacturersId and userType.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取未读系统消息条数</b><br/>
                                        <b>mid:</b> 厂家Id   <br /> 
                                        <b>customerId: 客户/经销商Id</b>
        </div>")]
        public void GetSuNoticeCount(string dbkey, string manufacturersId, string userId, int userType)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetSuNoticeCount(dbkey, manufacturersId, userId, userType));
            Context.Response.End();
        }
        #endregion

        #region [获取当前是否存在系统消息或业务消息]
        /// <summary>
        /// Reports whether any system or business messages exist. Compared with GetExistMessage, it
        /// adds the isSuppler flag, which is forwarded unchanged as the last argument.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取当前是否存在系统消息或业务消息</b><br/>
                                        <b>mid:</b> 厂家Id   <br /> 
                                        <b>customerId: 客户/经销商Id</b>
        </div>")]
        public void GetisSuplierExistMessage(string dbkey, string manufacturersId, string customerId, int userType,bool isSuppler)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetisSuplierExistMessage(dbkey, manufacturersId, customerId, userType,isSuppler));
            Context.Response.End();
        }
        #endregion

        #region [获取通知分类列表]
        /// <summary>
        /// Lists notice categories for the data source dbkey, with no user or company filter.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取通知分类列表</b><br/>
        </div>")]
        public void GetMessgeCategory(string dbkey)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetMessgeCategory(dbkey));
            Context.Response.End();
        }
        #endregion

        #region [获取未读业务消息条数]
        /// <summary>
        /// Counts unread business messages. Per the description, userId is the caller's
        /// SystemUserId. The service method keeps the name GeteBussiessNoticeCount.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取还没读的业务消息条数</b><br/>
                                        <b>manufacturersId:</b> 厂家Id /经销商  <br /> 
                                        <b>userId: 等于用户Id  SystemUserId</b>
        </div>")]
        public void GeteBussiessNoticeCount(string dbkey, string manufacturersId, string userId, int userType)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GeteBussiessNoticeCount(dbkey, manufacturersId, userId, userType));
            Context.Response.End();
        }

        #endregion

        #region [获取系统公告列表]
        /// <summary>
        /// Returns a page of system announcements. It takes no dbkey, only manufacturersId and
        /// userId, an integer type, an orderBy string and the paging pair.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取系统公告列表</b><br/>
                                        <b>manufacturersId:</b> 厂家Id   <br /> 
                                        <b>userId: 等于用户Id  SystemUserId</b>
 
        </div>")]
        public void GetSystemNoticeList(string manufacturersId, string userId, int type, string orderBy, int pageSize, int pageIndex)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetSystemNoticeList(manufacturersId, userId, type, orderBy, pageSize, pageIndex));
            Context.Response.End();
        }

        #endregion

        #region [获取但前未读公告条数]

        /// <summary>
        /// Counts unread system announcements for userId. Per the description, type 1 means
        /// supplier-side and 2 means ordering-side announcements.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取还没读的业务消息条数</b><br/>
                                        <b>manufacturersId:</b> 厂家Id   <br /> 
                                        <b>userId: 等于用户Id  SystemUserId</b>
                                        <b>type: 1 供货端，2 订或端公告</b>   
        </div>")]
        public void GetSystemNoReadCount(string manufacturersId, string userId, int type)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The service receives these arguments as manufacturersId, type, userId, an order that
            // differs from the web method's manufacturersId, userId, type.
            Context.Response.Write(service.GetSystemNoReadCount(manufacturersId, type, userId));
            Context.Response.End();
        }
        #endregion   

        #region [标识消息已读]

        /// <summary>
        /// Marks announcements as read. noticeId may hold one id or several separated by commas; it
        /// is passed on as one unsplit string. isAll asks for all announcements to be marked
        /// instead. type and noticeType are separate integers, both forwarded.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：标识消息已读</b><br/>
                                        <b>manufacturersId:</b> 厂家Id   <br /> 
                                        <b>userId: 等于用户Id  SystemUserId</b>
                                        <b>noticeId: 消息Id(多个逗号隔开)，如果是一条，则传对应的公告id即可</b>   
                                        <b>isAll: 是否标识所有公告已读</b>   
        </div>")]
        public void MarkRead(string manufacturersId, string noticeId, string userId, int type, int noticeType, bool isAll)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The six arguments reach the service in declaration order, with isAll last.
            Context.Response.Write(service.MarkRead(manufacturersId, noticeId, userId, type, noticeType, isAll));
            Context.Response.End();
        }
        #endregion

        #region [读取某条公告]

        /// <summary>
        /// Reads a single announcement by noticeId. type chooses supplier-side (1) or ordering-side
        /// (2) announcements, per the description.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：读取某条公告</b><br/>
                                        <b>type: 1 供货端公告 2 订货端公告</b>
                                        <b>noticeId: 公告Id</b>   

        </div>")]
        public void GetSystemNotice(int type, string noticeId)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetSystemNotice(type, noticeId));
            Context.Response.End();
        }
        #endregion

        #region [获取最新的公告列表]

        /// <summary>
        /// Returns the latest announcements of the given type for systemUserId, with userType
        /// alongside. Unlike GetSystemNoticeList, it takes no paging values.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取最新公告列表</b><br/>
                                        <b>type: 1 供货端公告 2 订货端公告</b>
                                        <b>systemUserId: 登录用户Id</b>   

        </div>")]
        public void GetSystemNewNoticeList(string dbkey, int type, string systemUserId, int userType)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetSystemNewNoticeList(dbkey, type, systemUserId, userType));
            Context.Response.End();
        }
        #endregion


        #region [获取小程序配置信息]

        /// <summary>
        /// Returns the mini-program configuration for the manufacturer mid and the manufacturer or
        /// dealer affidataId.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取小程序配置信息</b><br/>   
                                        <b>mid:</b> 厂家Id   <br />
                                        <b>affidataId:</b> 厂家或经销商Id  <br />                                                                              
        </div>")]
        public void GetSmallInfo(string mid, string affidataId)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetSmallInfo(mid, affidataId));
            Context.Response.End();
        }
        #endregion

        #region [获取小程序协议公司介绍]

        /// <summary>
        /// Returns the company introduction text used in the mini-program agreement, looked up by
        /// mid only.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取小程序协议公司介绍</b><br/>   
                                        <b>mid:</b> 厂家Id   <br />                                                          
        </div>")]
        public void GetCompanyDescription(string mid)
        {
            SystemService service = new SystemService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // As in every void method here, the service result is the whole body and Response.End
            // follows immediately.
            Context.Response.Write(service.GetCompanyDescription(mid));
            Context.Response.End();
        }
        #endregion
    }
}
