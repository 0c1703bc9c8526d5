/*
 * Exposes ASMX web methods for login, WeChat sharing, attachments, permission checks, address
 * lookup and product lists, and each one writes its result straight into the HTTP response instead
 * of returning a value. Every method sets the response charset and content encoding to UTF-8,
 * writes its text and then calls Response.End, so nothing else is appended to the output. Most
 * methods only create an Account, ProductService or PayService object and pass their arguments
 * through unchanged. The TV and mini program logins first check the account that Login returns,
 * then hand off to Login01 or Login02, and answer refusals with small hand-built JSON objects
 * holding a scuess flag of "false" and a msg. The product list methods take their filters either
 * as one JSON string deserialized into WebServiceParaJson or as separate parameters, and pass them
 * by position to ProductService, with some flags fixed for each endpoint.
 */
using LitJson;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Model.Json;

namespace BraveRel.WebService
{
    /// <summary>
    /// WelleLixWebService 的摘要说明
    /// </summary>
    public partial class WelleLixWebService : System.Web.Services.WebService
    {

        #region 用户信息
        /// <summary>
        /// 一体机TV登录接口
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：用户登录(一体机TV)</b><br/>
                                        <b>注意: 只有员工和经销商可以登录，返回的对象是其关联账号的信息，但<span style='color:red'>仅账号字段是员工/经销商账号</span> <br />
                                        <b>mid: 厂家Id <br />
                                        <b>userName:</b> 用户名   <br />
                                        <b>passWord:</b> 密码  <br />  
                                        <b>isLogin: 是否登录过 True Or false <br />
                                        <b>mCode:</b> 机器码（暂未使用）  <br /> 
        </div>")]
        public void LoginTV(string mid, string userName, string passWord, bool isLogin, string mCode)
        {
            // Every branch below assigns json, so it is written exactly once after the chain of
            // checks.
            string json = string.Empty;
            IAccount ia = new Account();

            // Login checks the credentials and returns the account record, or null when they fail;
            // the branches below read its ManufacturersId, Type, IsMultiLevel and Account fields.
            var accountData = ia.Login(userName, passWord, isLogin);

            // Reads a configured text of manufacturer ids whose TV login is turned off; the check
            // further down is a case-insensitive substring search, so the text only has to contain
            // the manufacturer's Guid string somewhere.
            var str = ConfigHelper.GetConfig("utility", "BanTVLogin", "ManuList");
            if (null == accountData)
            {
                // A null account from Login means the user name or password did not match, and no
                // later check runs.
                json = "{\"scuess\":\"false\",\"msg\":\"用户名或密码错误\"}";
            }
            else if (Transform.TransGuid(mid) != Guid.Empty && accountData.ManufacturersId != Transform.TransGuid(mid))
            {
                // Reached only when mid converts to a non-empty Guid that differs from the
                // account's ManufacturersId; when mid converts to Guid.Empty, accounts from any
                // manufacturer pass this check.
                json = "{\"scuess\":\"false\",\"msg\":\"抱歉~目前仅支持客户旗下账号登录\"}";
            }
            else if (!string.IsNullOrEmpty(str) && str.IndexOf(accountData.ManufacturersId.ToString(), StringComparison.CurrentCultureIgnoreCase) > -1)
            {
                // Reached when the configured list is non-empty and contains the account's
                // manufacturer id, for example a list holding that Guid among others; the login is
                // refused even with correct credentials.
                json = "{\"scuess\":\"false\",\"msg\":\"抱歉~TV版已过期，请联系客服\"}";
            }
            else if (accountData.Type == (int)AccountType.经销商 || accountData.Type == (int)AccountType.子客户/*达到独立账号数量限制时生成的账号*/)
            {
                // Distributors and sub-customers can only use the TV client through a linked
                // "-Share" account, which exists only for multi-level accounts.
                if (accountData.IsMultiLevel)
                {
                    // The linked account is found by naming convention alone: for an account
                    // "A001" the login runs as "A001-Share" with the same password the user typed.
                    string _account = accountData.Account + "-Share";
                    json = ia.Login01(_account, passWord, isLogin);
                    // Replace swaps every "A001-Share" in the returned JSON back to "A001", so the
                    // client sees the distributor's own account while the rest of the data comes
                    // from the linked account.
                    json = json.Replace(_account, accountData.Account);
                }
                else
                {
                    // Distributors and sub-customers that are not multi-level are refused here,
                    // even though their own credentials matched.
                    json = "{\"scuess\":\"false\",\"msg\":\"当前账号不允许登录\"}";
                }
            }
            else if (accountData.Type == (int)AccountType.员工)
            {
                // Staff follow the same pattern with a "-Staff" suffix, but the linked account
                // must already exist, so it is looked up first instead of trying the login.
                string _account = accountData.Account + "-Staff";
                if (new AccountBll().GetAccountInfo2(_account) != null)
                {
                    json = ia.Login01(_account, passWord, isLogin);
                    // As in the distributor branch, the "-Staff" account name in the result is
                    // replaced with the staff account name, so only the account field shows the
                    // staff identity.
                    json = json.Replace(_account, accountData.Account);
                }
                else
                {
                    // A staff account with no "-Staff" linked account gets this message instead of
                    // a login result.
                    json = "{\"scuess\":\"false\",\"msg\":\"员工账号请先创建关联账号\"}";
                }

            }
            else
            {
                // Accounts of any other type log in with their own credentials and get the Login01
                // result unchanged.
                json = ia.Login01(userName, passWord, isLogin);
            }

            // The charset and encoding are set before Write so the Chinese text in the messages is
            // sent as UTF-8.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(json);
            Context.Response.End();
        }
        /// <summary>
        /// 小程序登录接口
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：用户登录(小程序)</b><br/>
                                        <b>userName:</b> 用户名   <br />
                                        <b>passWord:</b> 密码  <br />  
                                        <b>isLogin: 是否登录过 True Or false</b><br />
                                        <b>staffId: 员工ID or Json格式字符串</b><br />
                                        <b>wxsmallmid: 小程序所属厂家id，</b><br />
                                        <b>wxsmallcid: 小程序所属厂家或经销商id，为经销商id时为经销商独立小程序</b><br />
        </div>")]
        public void LoginWxSamll(string userName, string passWord, bool isLogin, string staffId, string wxsmallmid, string wxsmallcid)
        {
            // Every branch below assigns json, and it is written once at the end of the method.
            string json = string.Empty;
            IAccount ia = new Account();
            // A second, concrete Account instance is kept for checkisCustomer, while the IAccount
            // reference is used for Login and Login02.
            Account account = new Account();

            // Login returns null on bad credentials; otherwise wxsmallmid and wxsmallcid decide
            // which accounts may enter this mini program.
            var accountData = ia.Login(userName, passWord, isLogin);
            if (null == accountData)
            {
                json = "{\"scuess\":\"false\",\"msg\":\"用户名或密码错误\"}";
            }
            else
            {
                // wxsmallmid identifies the manufacturer that owns the mini program; wxsmallcid is
                // either the same manufacturer or a distributor with its own mini program.
                Guid wxsmallmidGuid = Transform.TransGuid(wxsmallmid);
                Guid wxsmallAffidataId = Transform.TransGuid(wxsmallcid);
                if (accountData.Id == wxsmallmidGuid)
                {
                    // An account whose own Id equals the manufacturer id is the manufacturer
                    // itself, and it cannot log in to the mini program.
                    json = "{\"scuess\":\"false\",\"msg\":\"厂家账号不能登录小程序\"}";
                }
                else if (accountData.ManufacturersId != wxsmallmidGuid)
                {
                    // Accounts belonging to a different manufacturer are refused before any shop
                    // check.
                    json = "{\"scuess\":\"false\",\"msg\":\"账号非当前厂家下的账号\"}";
                }
                else if (wxsmallmidGuid != wxsmallAffidataId && accountData.ParentId != wxsmallAffidataId && accountData.Id != wxsmallAffidataId)
                {
                    // Reached only for a distributor's own mini program (cid differs from mid)
                    // when the account is neither that distributor nor a direct child of it.
                    // Example: mid M, cid D, account with ParentId D goes straight to Login02,
                    // while an account deeper down the tree reaches this branch and must be found
                    // through checkisCustomer.
                    string dbKey = accountData.DBName;
                    if (accountData.Type == (int)AccountType.员工)
                    {
                        // Staff are checked through the customer account linked to them, so the
                        // staff record is read first to get its Account name.
                        var staffInfo = new BraveRel.BLL.StaffData(dbKey).GetModel(accountData.Id);
                        if (staffInfo == null)
                        {
                            json = "{\"scuess\":\"false\",\"msg\":\"员工信息不存在\"}";
                        }
                        else
                        {
                            // Looks up the customer whose Account equals the staff account plus
                            // "-Staff", with any single quote in the name doubled inside the SQL
                            // string literal.
                            var customerInfo = new BraveRel.BLL.CustomerData(dbKey).GetModel($@" Account = '{staffInfo.Account?.Replace("'", "''")}-Staff' ");
                            if (customerInfo == null)
                            {
                                // A staff member with no linked "-Staff" customer cannot be placed
                                // in the customer tree, so the login stops here.
                                json = "{\"scuess\":\"false\",\"msg\":\"员工账号缺少关联客户账号\"}";
                            }
                            else if (account.checkisCustomer(dbKey, customerInfo, accountData).Exists(x => x.Id == wxsmallAffidataId))
                            {
                                // Reached when the list from checkisCustomer for the linked
                                // customer contains an entry whose Id equals wxsmallcid.
                                json = ia.Login02(userName, passWord, isLogin, staffId);
                            }
                            else
                            {
                                // The linked customer's list has no entry with the Id of the mini
                                // program's distributor, so the staff member cannot enter this
                                // shop.
                                json = "{\"scuess\":\"false\",\"msg\":\"账号不能登录当前店铺\"}";
                            }
                        }
                    }
                    else
                    {
                        // Non-staff accounts are checked through their own customer record, looked
                        // up by the account Id.
                        var customerInfo = new BraveRel.BLL.CustomerData(dbKey).GetModel(accountData.Id);
                        if (customerInfo == null)
                        {
                            json = "{\"scuess\":\"false\",\"msg\":\"客户信息不存在\"}";
                        }
                        else if (account.checkisCustomer(dbKey, customerInfo, accountData).Exists(x => x.Id == wxsmallAffidataId))
                        {
                            // Login succeeds only when wxsmallcid is among the entries
                            // checkisCustomer returns for this customer and account.
                            json = ia.Login02(userName, passWord, isLogin, staffId);
                        }
                        else
                        {
                            json = "{\"scuess\":\"false\",\"msg\":\"账号不能登录当前店铺\"}";
                        }
                    }
                }
                else
                {
                    // Covers the manufacturer's own mini program (cid equals mid) and a
                    // distributor's mini program entered by the distributor itself or by its
                    // direct child account.
                    json = ia.Login02(userName, passWord, isLogin, staffId);
                }
            }
            // Sends whichever message or Login02 result the checks above produced.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(json);
            Context.Response.End();
        }
        /// <summary>
        /// 用户登录(绑定员工id) 
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：用户登录(绑定员工id)</b><br/>
                                        <b>userName:</b> 用户名   <br />
                                        <b>passWord:</b> 密码  <br />  
                                        <b>isLogin: 是否登录过 True Or false</b><br />  
                                        <b>staffId: 员工ID or Json格式字符串</b>
        </div>")]
        public void Login02(string userName, string passWord, bool isLogin, string staffId)
        {
            // Calls Login02 directly with no manufacturer or shop checks, unlike LoginWxSamll,
            // which applies those checks before making the same call.
            IAccount ia = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ia.Login02(userName, passWord, isLogin, staffId));
            Context.Response.End();
        }


        #endregion

        #region 微信相关

        /// <summary>
        /// 微信授权链接(暂时未用到)
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取微信授权链接，进入微信授权页面</b><br/>
        </div>")]
        public void GetWeixinAuthUrl()
        {
            // Writes whatever GetWeixinAuthUrl returns, with no arguments taken from the request.
            IProduct iP = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(iP.GetWeixinAuthUrl());
            Context.Response.End();
        }

        /// <summary>
        /// 微信JS配置(供货端) 
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：当前页面需要在微信浏览器中使用微信自带接口时，提供微信JS配置参数(供货端)</b><br/>
                                        <b>url:</b> 当前页面的链接  <br />
                                        <b>mid:</b> 厂家ID  <br />
                                        <b>cid:</b> 厂家或经销商ID  <br />
        </div>")]
        public void GetWeixinConfig(string url, string mid, string cid)
        {
            // Passes the page url and the mid and cid ids unchanged to ProductService, which
            // builds the WeChat JS configuration.
            IProduct iP = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(iP.GetWeixinConfig(url, mid, cid));
            Context.Response.End();
        }

        /// <summary>
        /// 添加分享记录
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：当前页面需要在微信浏览器中使用微信自带接口时，提供微信JS配置参数(供货端)</b><br/>
                                        <b>dbkey:</b> 数据库名  <br />
                                        <b>manufacturersId:</b> 分享内容的所属ID  <br />
                                        <b>accountId:</b> 发出分享操作的账号  <br />
                                        <b>productId:</b> 分享的商品ID  <br />
                                        <b>itemId:</b> 相关活动Id(如预售活动) <br />
                                        <b>source:</b> 分享来源 0:PC  1:App订货端 2:App供货端 3:微信开放商城 4:微信会员商城 5:小程序<br />
                                        <b>salesType:</b> 分享类型 0:普通商品  1:预售商品   2:众筹商品  3：秒杀商品  4：限时购商品 <br />
        </div>")]
        public void AddShareRecord(string dbkey, string manufacturersId, string accountId, string productId, string itemId, int source, int salesType)
        {
            // Records one share event; source and salesType are integer codes whose values are
            // listed in the method description.
            IProduct iP = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(iP.AddShareRecord(dbkey, manufacturersId, accountId, productId, itemId, source, salesType));
            Context.Response.End();
        }
        /// <summary>
        /// 添加分享记录(支持返回值为活动Id)
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：当前页面需要在微信浏览器中使用微信自带接口时，提供微信JS配置参数(供货端)</b><br/>
                                        <b>dbkey:</b> 数据库名  <br />
                                        <b>manufacturersId:</b> 分享内容的所属ID  <br />
                                        <b>accountId:</b> 发出分享操作的账号  <br />
                                        <b>productIds:</b> 分享的商品ID  <br />
                                        <b>itemIds:</b> 相关活动Id(如预售活动) <br />
                                        <b>source:</b> 分享来源 0:PC  1:App订货端 2:App供货端 3:微信开放商城 4:微信会员商城 5:小程序<br />
                                        <b>salesType:</b> 分享类型 0:普通商品  1:预售商品   2:众筹商品  3：秒杀商品  4：限时购商品 <br />
        </div>")]
        public void AddShareRecords(string dbkey, string manufacturersId, string accountId, string productIds, string itemIds, int source)
        {
            // Batch form of AddShareRecord that takes productIds and itemIds as strings and has no
            // salesType parameter.
            IProduct iP = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(iP.AddShareRecords(dbkey, manufacturersId, accountId, productIds, itemIds, source));
            Context.Response.End();
        }
        #endregion

        #region 文件二维码相关
        /// <summary>
        /// 获取厂家/经销商logo url
        /// </summary>
        /// <param name="mid">厂家id</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取厂家/经销商logo路径</b><br/>
                                        <b>mid:</b> 厂家Id <br/>
                                                                                
        </div>")]
        public void GetComPanyLogoUrl(string mid, string type)
        {
            // Returns the logo path for the company that mid and type identify, as built by
            // Account.
            IAccount iA = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(iA.GetComPanyLogoUrl(mid, type));
            Context.Response.End();
        }
        /// <summary>
        /// 判断登录用户是否具有访问供货端权限
        /// </summary>
        [WebMethod(Description = @" <div> 
                                         <b>接口说明：验证登录用户是否具有访问供货端权限</b><br/>
                                         
        </div>")]
        public void ckLoginUser(string dbkey, string SystemUserId, string manufacturersId)
        {
            // Uses the concrete Account type and passes dbkey, SystemUserId and manufacturersId
            // unchanged.
            Account iA = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(iA.ckLoginUser(dbkey, SystemUserId, manufacturersId));
            Context.Response.End();
        }
        /// <summary>
        /// 获取系统版本号
        /// </summary>
        [WebMethod(Description = @" <div> 
                                         <b>接口说明：获取系统版本号</b><br/>
                                         
        </div>")]
        public void GetVersion()
        {
            // Takes no arguments and writes the value GetNewVersion returns.
            IAccount ia = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ia.GetNewVersion());
            Context.Response.End();
        }

        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取编码（商品，付款记录等</b><br/>
                                        <b>NumberCode:</b> 编码前缀 比如：商品BM   <br />
                                        
        </div>")]
        public void GetNumber(string NumberCode)
        {
            // Asks PayService for a new code that starts with NumberCode, for example the prefix
            // BM given in the description.
            PayService ps = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ps.GetNumber(NumberCode));
            Context.Response.End();
        }

        /// <summary>
        /// 根据相关参数获取对应附件列表 
        /// </summary>
        /// <param name="category">附件类别</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：根据相关参数获取对应附件列表</b><br/>
                                        dbkey: dbkey<br />
                                        itemId: 业务数据<br />
                                        category: 附件类别
                                        ManufacturersId:  厂家Id/经销商Id<br />
                                        isAffId: 是否按某一个大归类Id查询：比如按商品所属Id查询<br />
                                        flag: add表示业务数据新增时，eidt表示修改业务数据时
        </div>")]
        public void GetAttachList(string dbkey, string itemId, string category, string ManufacturersId, string flag, bool isAffId)
        {
            // All six filters, including the add or edit flag and isAffId, are passed unchanged to
            // GetAttachList.
            IAccount ia = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ia.GetAttachList(dbkey, itemId, category, ManufacturersId, flag, isAffId));
            Context.Response.End();
        }

        /// <summary>
        /// 根据相关参数删除附件 
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：根据相关参数删除附件</b><br/>
                                        dbkey: dbkey<br />
                                        Id: 附件Id<br />
                                        ManufacturersId:  厂家Id/经销商Id<br />
        </div>")]
        public void Deletefile(string dbkey, string Id, string ManufacturersId)
        {
            // Deletes the attachment by Id within the given database and owner id, and writes the
            // result from Account.
            IAccount ia = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ia.Deletefile(dbkey, Id, ManufacturersId));
            Context.Response.End();
        }
        #endregion



        /// <summary>
        /// 检查上级是否拥有权限
        /// </summary>
        /// <param name="cid">厂家或经销商id</param>
        /// <param name="powerNo">需要检测的权限(所代表的数字)</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：检查上级是否拥有权限</b><br/>
                                        cid: 厂家或经销商ID<br />
                                        powerNo: 需要检测的权限(所代表的数字)<br />
        </div>")]
        public void ManufacturerCheckPower(string cid, long powerNo)
        {
            // powerNo is a long passed unchanged; the check against the superior account of cid
            // happens in ManufacturerCheckPower.
            IAccount ia = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ia.ManufacturerCheckPower(cid, powerNo));
            Context.Response.End();
        }
        /// <summary>
        /// 检查手机号对应帐号是否三级帐号
        /// </summary>
        /// <param name="dbkey" >数据库</param>
        /// <param name="phone">手机号</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：检查手机号对应帐号是否三级帐号</b><br/>
                                        <b>dbkey:</b> 数据库   <br />
                                        <b>phone:</b> 手机号  <br />
        </div>")]
        public void IsLevelAccount(string dbkey, string phone, int level)
        {
            // The level parameter is passed next to phone, so the depth being tested comes from
            // the caller.
            IAccount ia = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ia.IsLevelAccount(dbkey, phone, level));
            Context.Response.End();
        }

        #region 素材库相关
        /// <summary>
        /// 获取素材库列表(供货端)
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：当前页面需要在微信浏览器中使用微信自带接口时，提供微信JS配置参数(供货端)</b><br/>
                                        <b>url:</b> 当前页面的链接  <br />
                                        <b>mid:</b> 厂家ID  <br />
                                        <b>cid:</b> 厂家或经销商ID  <br />
        </div>")]
        public void GetMaterialLibraryList(string mid, string cid, int pagesize, int pageindex)
        {
            // pagesize and pageindex are passed unchanged; mid and cid choose whose material
            // library is listed.
            IProduct iP = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(iP.GetMaterialLibraryList(mid, cid, pagesize, pageindex));
            Context.Response.End();
        }
        #endregion

        #region 首页使用
        /// <summary>
        /// 根据经纬度获取地址
        /// </summary>
        /// <param name="longitude">经度</param>
        /// <param name="latitude">纬度</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：根据经纬度获取地址</b><br/>
                                        <b>longitude:</b> 经度   <br />
                                        <b>latitude: </b> 纬度   <br />
        </div>")]
        public void GetAddress(string longitude, string latitude)
        {
            // Stays empty when the lookup returns null or throws, so the client gets an empty body
            // in both cases.
            string result = string.Empty;
            try
            {
                // GaodeMapHelper turns the longitude and latitude strings into a RegeoResult,
                // which is serialized to JSON with Newtonsoft.
                RegeoResult address = GaodeMapHelper.GetAddress(longitude, latitude);
                if (address != null)
                {
                    result = JsonConvert.SerializeObject(address);
                }
            }
            catch (Exception ex)
            {
                // The exception is passed to ExceptionHandler and not rethrown, so the response
                // below is still written.
                ExceptionHandler.HandleException(ex);
            }
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(result);
            Context.Response.End();
        }
        /// <summary>
        /// 获取数量 (订货端数据统计)
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取促销商品数量，跟促销获得个数</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>customerId:</b> 经销商、客户Id    <br />  
 
        </div>")]
        public void GetIndexCount(string dbkey, string customerId)
        {
            ProductService ps = new ProductService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");

            // Same call as GetIndexCountNew, but with IsSeachNoStartSalesPresell fixed to false.
            Context.Response.Write(ps.GetIndexCount(dbkey, customerId, false));
            Context.Response.End();
        }
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取促销商品数量，跟促销获得个数</b><br/>
                                        <b>dbkey:</b> 数据库名称  <br />
                                        <b>customerId:</b> 经销商、客户Id    <br />  
 
        </div>")]
        public void GetIndexCountNew(string dbkey, string customerId, bool IsSeachNoStartSalesPresell)
        {
            ProductService ps = new ProductService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");

            // The caller's IsSeachNoStartSalesPresell flag is passed through to GetIndexCount.
            Context.Response.Write(ps.GetIndexCount(dbkey, customerId, IsSeachNoStartSalesPresell));
            Context.Response.End();
        }

        /// <summary>
        /// 管理页面权限控制
        /// </summary>
        [WebMethod(Description = "控制权限")]
        public void GetPageckPower(string dbkey, string sysUserId, string jsonData)
        {
            Account iA = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // dbkey, sysUserId and jsonData go unchanged to GetPageckPower on the concrete Account
            // type.
            Context.Response.Write(iA.GetPageckPower(dbkey, sysUserId, jsonData));
            Context.Response.End();
        }

        #endregion

        #region 商品Ajax相关
        /// <summary>
        /// 获取商品详情Ajax 
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取商品详情内容</b><br/>
                                        dbkey: 数据库名称<br />
                                        pid: 商品Id<br />
        </div>")]
        public void GetProductDespriton(string dbkey, string pid)
        {
            IProduct iP = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Writes the detail content that ProductService builds for product pid in database
            // dbkey.
            Context.Response.Write(iP.GetProductDespriton(dbkey, pid));
            Context.Response.End();
        }

        /// <summary>
        /// 获取小程序模板库展示商品详情Ajax 
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取商品详情内容</b><br/>
                                        dbkey: 数据库名称<br />
                                        pid: 商品Id<br />
        </div>")]
        public void GetProductDespritonSmall(string dbkey, string pid)
        {
            ProductService iP = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Variant for the mini program template library; it uses the same inputs as
            // GetProductDespriton and calls GetProductDespritonSmall.
            Context.Response.Write(iP.GetProductDespritonSmall(dbkey, pid));
            Context.Response.End();
        }

        /// <summary>
        /// 获取商品规格
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取商品规格</b><br/>
                                        dbkey: 数据库名称<br />
                                        pid: 商品Id<br />
        </div>")]
        public void GetProductSpecData(string mid, string customerId, string pid)
        {
            ProductService iP = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // mid is passed as the first argument, and empty strings fill the second and fifth
            // positions, so only mid, customerId and pid come from the request.
            Context.Response.Write(iP.GetProductSpecData(mid, "", customerId, pid, ""));
            Context.Response.End();
        }

        /// <summary>
        /// 获取商品规格Ajax
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取商品规格(仅返回商品规格信息)</b><br/>
                                        mid: 厂家id<br />
                                        affidataId: 所属id<br />
                                        customerId: 客户id<br />
                                        pid: 商品Id<br />
                                        SpecData: 切换的规则值 数据类型：字符串<br />
                                        affiliationproJson: SPU相关商品数据 数据类型：字符串<br />
        </div>")]
        public void GetProductSpecDataAjax2(string mid, string affidataId, string customerId, string pid, string SpecData, string affiliationproJson)
        {
            ProductService iP = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Passes all six inputs, including the SPU data in affiliationproJson, to
            // GetProductSpecDataAjax.
            Context.Response.Write(iP.GetProductSpecDataAjax(mid, affidataId, customerId, pid, SpecData, affiliationproJson));
            Context.Response.End();
        }


        /// <summary>
        /// 获取商品规格Ajax
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取商品规格(仅返回商品规格信息)</b><br/>
                                        mid: 厂家id<br />
                                        affidataId: 所属id<br />
                                        customerId: 客户id<br />
                                        pid: 商品Id<br />
                                        SpecData: 切换的规则值 数据类型：字符串<br />
        </div>")]
        public void GetProductSpecDataAjax(string mid, string affidataId, string customerId, string pid, string SpecData)
        {
            ProductService iP = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Same call as GetProductSpecDataAjax2, but with an empty string in place of
            // affiliationproJson.
            Context.Response.Write(iP.GetProductSpecDataAjax(mid, affidataId, customerId, pid, SpecData, ""));
            Context.Response.End();
        }

        #endregion

        #region 商品列表相关

        #region 订货端

        /// <summary>
        /// 获取订货端商品列表
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取订货端商品列表</b><br/>        
                                        <b>paramJson:</b> 参数Json  数据类型：字符串<br />                                
        </ div>")]
        public void GetProductPageUserMegreList(string paramJson)
        {
            // The default instance stays in use when paramJson is null or empty, so its default
            // field values reach the query.
            WebServiceParaJson paraClass = new WebServiceParaJson();

            if (!string.IsNullOrEmpty(paramJson))
            {
                // Newtonsoft fills WebServiceParaJson from paramJson; fields the JSON leaves out
                // keep their default values.
                paraClass = JsonConvert.DeserializeObject<WebServiceParaJson>(paramJson);
            }
            else
            {
                Context.Response.Write("");
            }
            ProductService ps = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Filters come from paramJson by position; the literal false arguments are fixed for
            // this endpoint and cannot be set by the caller.
            Context.Response.Write(ps.GetProductPageUserMegreList(paraClass.dbkey, paraClass.customerId, paraClass.content, paraClass.imgHash, paraClass.orderBy, paraClass.pageSize, paraClass.pageIndex, paraClass.categoryId, paraClass.labelId, paraClass.brandId, paraClass.productIdStr, paraClass.isStock, false, false, paraClass.isPack, false, paraClass.isSeachCount, paraClass.IsSeachNoStartSalesPresell));
            Context.Response.End();
        }
        /// <summary>
        /// 获取订货端商品列表(优化版本)
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取订货端商品列表(优化版本)</b><br/>        
                                        <b>paramJson:</b> 参数Json  数据类型：字符串<br />                                
        </ div>")]
        public void GetProductPageUserList(string paramJson)
        {
            // Same handling of paramJson as GetProductPageUserMegreList, with the default object
            // used when the string is empty.
            WebServiceParaJson paraClass = new WebServiceParaJson();

            if (!string.IsNullOrEmpty(paramJson))
            {
                paraClass = JsonConvert.DeserializeObject<WebServiceParaJson>(paramJson);
            }
            else
            {
                Context.Response.Write("");
            }
            ProductService ps = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Matches the argument list of GetProductPageUserMegreList, plus ShopAffidataId from
            // paramJson as the last argument.
            Context.Response.Write(ps.GetProductPageUserList(paraClass.dbkey, paraClass.customerId, paraClass.content, paraClass.imgHash, paraClass.orderBy, paraClass.pageSize, paraClass.pageIndex, paraClass.categoryId, paraClass.labelId, paraClass.brandId, paraClass.productIdStr, paraClass.isStock, false, false, paraClass.isPack, false, paraClass.isSeachCount, paraClass.IsSeachNoStartSalesPresell, paraClass.ShopAffidataId));
            Context.Response.End();
        }

        #endregion

        #region 供货端

        /// <summary>
        /// 获取厂家端商品列表
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取商品列表(供货端主菜单商品列表)，是否合并根据页面参数决定(优化版本) </b><br/>                                      
        </div>")]
        public void GetProductPageSupplierList(string paraJson)
        {
            // The default object is used when paraJson is empty, as in the other list methods.
            WebServiceParaJson paraClass = new WebServiceParaJson();
            if (!string.IsNullOrEmpty(paraJson))
            {
                paraClass = JsonConvert.DeserializeObject<WebServiceParaJson>(paraJson);
            }
            else
            {
                Context.Response.Write("");
            }

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            ProductService ps = new ProductService();
            // Merging defaults to "true" when isPack is null or empty, so {"isPack":""} gives
            // "true" and {"isPack":"false"} gives "false".
            string isMerge = string.IsNullOrEmpty(paraClass.isPack) ? "true" : paraClass.isPack;
            // Supplier filters such as manufacturersId, isPutaway, the date range and
            // createTimeOrder come from paraJson, with isMerge in place of isPack.
            Context.Response.Write(ps.GetProductPageSupplierList(paraClass.dbkey, paraClass.manufacturersId, paraClass.content, paraClass.orderBy, paraClass.pageSize, paraClass.pageIndex, paraClass.categoryId, paraClass.labelId, paraClass.brandId, paraClass.isPutaway, paraClass.isCustomerProduct, paraClass.startDate, paraClass.endDate, paraClass.createTimeOrder, isMerge, paraClass.productIdStr));
            Context.Response.End();
        }
        #endregion

        /// <summary>
        /// 获取订货端商品列表查询总数
        /// </summary>
        [WebMethod(Description = @" <div> GetProductPageUserMegreListCount
                                        <b>接口说明：获取订货端商品列表查询总数</b><br/>        
                                        <b>paramJson:</b> 参数Json  数据类型：字符串<br />                                
        </ div>")]
        public void GetProductPageUserMegreListCount(string paramJson)
        {
            // The count endpoints read paramJson the same way as the list endpoints they pair
            // with.
            WebServiceParaJson paraClass = new WebServiceParaJson();

            if (!string.IsNullOrEmpty(paramJson))
            {
                paraClass = JsonConvert.DeserializeObject<WebServiceParaJson>(paramJson);
            }
            else
            {
                Context.Response.Write("0");
            }
            ProductService ps = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Passes the same arguments as GetProductPageUserMegreList, including pageSize and
            // pageIndex, so the count matches the list query.
            Context.Response.Write(ps.GetProductPageUserMegreListCount(paraClass.dbkey, paraClass.customerId, paraClass.content, paraClass.imgHash, paraClass.orderBy, paraClass.pageSize, paraClass.pageIndex, paraClass.categoryId, paraClass.labelId, paraClass.brandId, paraClass.productIdStr, paraClass.isStock, false, false, paraClass.isPack, false, paraClass.isSeachCount, paraClass.IsSeachNoStartSalesPresell));
            Context.Response.End();
        }

        /// <summary>
        /// 获取订货端商品列表查询总数（优化版）
        /// </summary>
        [WebMethod(Description = @" <div> GetProductPageUserMegreListCount
                                        <b>接口说明：获取订货端商品列表查询总数（优化版）</b><br/>        
                                        <b>paramJson:</b> 参数Json  数据类型：字符串<br />                                
        </ div>")]
        public void GetProductPageUserListCount(string paramJson)
        {
            // Count endpoint that pairs with GetProductPageUserList.
            WebServiceParaJson paraClass = new WebServiceParaJson();

            if (!string.IsNullOrEmpty(paramJson))
            {
                paraClass = JsonConvert.DeserializeObject<WebServiceParaJson>(paramJson);
            }
            else
            {
                Context.Response.Write("0");
            }
            ProductService ps = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Unlike GetProductPageUserList, this call does not pass ShopAffidataId.
            Context.Response.Write(ps.GetProductPageUserListCount(paraClass.dbkey, paraClass.customerId, paraClass.content, paraClass.imgHash, paraClass.orderBy, paraClass.pageSize, paraClass.pageIndex, paraClass.categoryId, paraClass.labelId, paraClass.brandId, paraClass.productIdStr, paraClass.isStock, false, false, paraClass.isPack, false, paraClass.isSeachCount, paraClass.IsSeachNoStartSalesPresell));
            Context.Response.End();
        }
        /// <summary>
        /// 获取分销中心商品列表
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="content">查询条件</param>
        /// <param name="orderby">数据排序值</param>
        /// <param name="pagesize">每页显示数</param>
        /// <param name="pageindex">第几页</param>
        /// <param name="CategoryId">商品类别Id</param>
        /// <param name="LabelId">商品标签Id</param>
        /// <param name="BrandId">商品品牌Id</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取分销中心商品列表</b><br/>
                                        <b>dbkey:</b> 数据库名称  数据类型：字符串<br />
                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />
                                        <b>content:</b> 查询条件 数据类型：字符串 <br/>
                                        <b>orderBy:</b>  数据排序值 数据类型：字符串  格式：ID,CreatTime Desc <br />
                                        <b>pageSize:</b> 每页显示数 数据类型：字符串<br/>
                                        <b>pageIndex:</b> 第几页 数据类型：字符串<br />
                                        <b>CategoryId:</b> 商品类别Id 数据类型：字符串<br/>
                                        <b>LabelId:</b>  商品标签Id  数据类型：字符串<br />
                                        <b>BrandId:</b> 商品品牌Id  数据类型：字符串<br/>
 
                                        
        </div>")]
        public void GetProductPageClientDistributionList(string dbkey, string customerId, string content, string orderby, int pagesize, int pageindex, string CategoryId, string LabelId, string BrandId, string productIdStr, int isStock, string isPack)
        {
            // Takes its filters as separate parameters instead of one JSON string.
            ProductService ps = new ProductService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");

            // The five trailing false arguments are fixed for this endpoint; isStock and isPack
            // come from the caller.
            ReturnData pageList = ps.GetProductPageClientDistributionList(dbkey, customerId, content, orderby, pagesize, pageindex, CategoryId, LabelId, BrandId, productIdStr, isStock, false, false, isPack, false, false);

            // The service returns a ReturnData object rather than a string, so it is serialized
            // with Newtonsoft before writing.
            Context.Response.Write(Newtonsoft.Json.JsonConvert.SerializeObject(pageList));
            Context.Response.End();

        }
        #endregion
    }
}
