/*
 * Business-layer account service: login and multi-account selection, domain and tenant resolution,
 * app and mini-program config lookups, permission checks, system notices, cache records and API
 * login tokens. Most public methods pass their arguments to one AccountDal instance. The rest
 * build filter strings, read the WebsiteUrl.xml mapping under the application path or the
 * "utility" config section, or open per-tenant business objects by each account's DBName. Login
 * flows take the scope tuple from MoreLoginAccountManuId, fetch accounts through the data layer,
 * then enrich, filter and sort them with the private AccountSet* helpers. APILogin issues a
 * DES-encrypted, Base64 JSON token that APIIsAuthorized decrypts and checks again against stored
 * account data.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using Newtonsoft.Json;
using BraveRel.Comm;
using BraveRel.Comm.API;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Model.Partial;

#endregion

namespace BraveRel.BLL
{
    /// <summary>
    /// Each instance holds one AccountDal for its lifetime. The enrichment helpers also reassign
    /// the companyBll field, so an instance carries per-call state and is not meant to be shared
    /// across concurrent requests.
    /// </summary>
    public class AccountBll
    {
        /// <summary>
        /// Created once in the constructor and used by almost every method; the per-tenant helpers
        /// open their own business objects instead.
        /// </summary>
        private readonly AccountDal dal;
        /// <summary>
        /// Reassigned for every account in AccountSetCompanyInfo and
        /// AccountSetCompanyInfoForSmallCard. After a call it points at the tenant database of the
        /// last account that had a DBName.
        /// </summary>
        private CompanyDataBll companyBll;

        public AccountBll()
        {
            this.dal = new AccountDal();
        }

        /// <summary>
        /// Runs the given SQL text as-is through the data layer and returns the integer the data
        /// layer reports.
        /// </summary>
        public int ExecuteSql(string sql)
        {
            return this.dal.ExecuteSql(sql);
        }

        /// <summary>
        /// The returned table is what GetMIdByDbname searches, by its DbName column, reading the
        /// MID column of the match.
        /// </summary>
        public DataTable GetDBList()
        {
            return dal.GetDBList();
        }

        public DataTable GetDBList(string where)
        {
            return dal.GetDBList(where);
        }

        public string GetERPServiceUrl(Guid ManufacturersId)
        {
            return dal.GetERPServiceUrl(ManufacturersId);
        }

        /// <summary>
        /// Returns only a yes/no login result; the LoginIn overloads return the account data
        /// itself.
        /// </summary>
        public bool LoginSys(string account, string password)
        {
            return dal.LoginSys(account, password);
        }

        public LoginData LoginIn(string account, string password)
        {
            return dal.LoginIn(account, password);
        }

        /// <summary>
        /// 是否为小商城直播微信登录
        /// </summary>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public bool GetIsLiveBroadcastWeixin(Guid affidataId)
        {
            // Guid values format as hex digits and hyphens only, so the id can be placed inside
            // the quoted filter without escaping.
            var data = dal.GetWXSmallShopInfoConfigList(string.Format("[QuarazoDataId] = '{0}'", affidataId));
            // Only the first config row counts; with no row, or a null list, the answer is false.
            return data != null && data.Count > 0 && data[0].IsLiveBroadcastWeixin;
        }

        /// <summary>
        /// 根据域名获取多账户数据
        /// </summary>
        /// <returns></returns>
        public Tuple<Guid, bool, List<Guid>> MoreLoginAccountManuId()
        {
            // The domain of the current request drives everything else in this method.
            string currentDomain = Utility.GetUrlLevelDomain();
            // Default scope: the set id registered for this domain, used unless one of the
            // overrides below applies.
            Guid manuData = GetQuarazoDataIdByDomain(currentDomain);
            // Only the exact string "1" under the current domain's key enables cross-domain
            // auto-login; any other value keeps the single-domain scope.
            bool isLevelDomainAutoLogin = "1".Equals(ConfigHelper.GetConfig("utility", "LevelDomainAutoLogin", currentDomain));
            List<Guid> lstQuarazoDataId = new List<Guid>();
            if (isLevelDomainAutoLogin)
            {
                // With auto-login the single id is cleared and the scope becomes a list of set ids
                // for every domain flagged "1". For example, a config group {d1:"1", d2:"0",
                // d3:"1"} queries the ids for d1 and d3 only.
                manuData = Guid.Empty;
                Dictionary<string, string> dicLevelDomainAutoLogin = ConfigHelper.GetUtilityGroup("LevelDomainAutoLogin");
                lstQuarazoDataId = GetQuarazoDataIdByDomain((from dd in dicLevelDomainAutoLogin where dd.Value == "1" select dd.Key).ToList());
            }
            Guid midTemp = Guid.Empty;
            // A host listed in WebsiteUrl.xml overrides both earlier cases: its mid becomes the
            // single id, the auto-login flag is turned off and the list is emptied.
            if (isOutHost(out midTemp))
            {
                manuData = midTemp;
                isLevelDomainAutoLogin = false;
                lstQuarazoDataId = new List<Guid>();
            }
            // Item1 is the single set id (Guid.Empty when a list is used), Item2 the auto-login
            // flag and Item3 the id list. The login methods pass this tuple unchanged to the data
            // layer.
            return new Tuple<Guid, bool, List<Guid>>(manuData, isLevelDomainAutoLogin, lstQuarazoDataId);
        }
        /// <summary>
        /// 是否为海外应用
        /// </summary>
        public bool isOutHost(out Guid mId)
        {
            // mId stays Guid.Empty on every path that returns false.
            mId = Guid.Empty;
            try
            {

                string currentHostUrl = Utility.GetUrlDomain();
                // Any host containing "orderhub." is reported as not listed, without reading the
                // XML file.
                if (currentHostUrl.Contains("orderhub."))
                {
                    return false;
                }
                // The path depends on HttpContext.Current. Outside a web request the lookup
                // throws, and the catch below turns that into false.
                DataTable dt = XmlHelper.Xml2DataTable(HttpContext.Current.Request.PhysicalApplicationPath + "WebConfiguration\\Configuration\\WebsiteUrl.xml");
                if (dt != null)
                {
                    // Single quotes are doubled because DataTable.Select uses quoted string
                    // literals. The whole host must equal the key column exactly.
                    DataRow[] dr = dt.Select(string.Format("key='{0}'", currentHostUrl.Replace("'", "''")));
                    if (dr != null && dr.Length > 0)
                    {
                        // Only the first matching row is used; its mid column is parsed with
                        // Transform.TransGuid.
                        mId = Transform.TransGuid(dr[0]["mid"].ToString());
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so callers only ever see false and an empty id.
                ExceptionHandler.HandleException(e);
            }
            return false;
        }

        /// <summary>
        /// Overload that passes both a phone-or-account value and an account name to the data
        /// layer.
        /// </summary>
        public LoginData LoginIn(string accountorphone, string account, string password)
        {
            return this.dal.LoginIn(accountorphone, account, password);
        }

        /// <summary>
        /// 直接登录获取多账户列表
        /// </summary>
        public IList<LoginData> LoginInAccountList(string accountorphone, string password, Tuple<Guid, bool, List<Guid>> moremanuidtuple, int accountType = 0, string accountId = "", bool? isManagerAccount = null)
        {

            // The defaults (account type 0, empty account id, null manager flag) go through
            // unchanged. The tuple restricts which manufacturers or sets the data layer searches.
            IList<LoginData> list = this.dal.LoginInAccountList(accountorphone, password, moremanuidtuple, accountType, accountId, isManagerAccount);

            return list;
        }

        /// <summary>
        /// The isContain* flags go straight to the data layer, which chooses the kinds of related
        /// accounts to return. The result is then enriched and filtered in the same way as in
        /// IsMoreLoginAccount.
        /// </summary>
        public IList<LoginData> PhoneRelationAccountList(Tuple<Guid, bool, List<Guid>> moremanuidtuple, Guid accountId, bool isContainOwn, bool isContainCustomer, bool isContainAgency, bool isContainStaff, bool isContainManufacturers)
        {
            IList<LoginData> list = this.dal.PhoneRelationAccountList(moremanuidtuple, accountId, isContainOwn, isContainCustomer, isContainAgency, isContainStaff, isContainManufacturers);
            // Must run before the filter on the next line, because it is what sets
            // CustomerAccountType to 6.
            AccountSetCustomerInfo(list);
            // Drops customer sub-accounts (type 6) and any account whose name ends in "-staff",
            // compared case-insensitively.
            list = list.Where(t => t.CustomerAccountType != 6 && !t.Account.ToLower().EndsWith("-staff")).ToList();
            // Company data comes before distribution data; both only touch entries that carry a
            // DBName.
            AccountSetCompanyInfo(list);
            AccountSetDistributionInfo(list);
            if (list != null)
            {
                // Unlike IsMoreLoginAccount, distributor entries are removed here whatever the
                // list size.
                list = list.Where(t => t.IsDistribution == 0).ToList();
            }
            if (list != null)
            {
                // OrderByDescending on a bool puts the current account (true) first; the rest sort
                // by manufacturer name, then company name.
                list =
                    list.OrderByDescending(a => a.isCurAccount).ThenBy(a => a.ManufacturersName)
                        .ThenBy(a => a.CompanyName).ToList();
            }
            return list;
        }

        public BraveRel.Model.LoginData RelationAccount(Guid accountId, string account)
        {
            return this.dal.RelationAccount(accountId, account);
        }

        /// <summary>
        /// 登录同时判断是否有多个账户
        /// </summary>
        public ReturnData IsMoreLoginAccount(string accountorphone, string password, bool ismd5pw, Tuple<Guid, bool, List<Guid>> moremanuidtuple, bool? isManagerAccount = null)
        {
            // A null password stays null. With ismd5pw the value is taken as already hashed;
            // otherwise it is MD5-hashed before the lookup.
            var md5pw = password;
            if (password != null)
            {
                md5pw = ismd5pw ? password : MD5encryption.MD5(password);
            }
            // The tuple from MoreLoginAccountManuId limits which tenants are searched; account
            // type 0 and an empty account id are passed as defaults.
            IList<LoginData> list = this.LoginInAccountList(accountorphone, md5pw, moremanuidtuple, 0, "", isManagerAccount);
            AccountSetCustomerInfo(list);
            list = list.Where(t => t.CustomerAccountType != 6 && !t.Account.ToLower().EndsWith("-staff")).ToList();
            AccountSetCompanyInfo(list);
            AccountSetDistributionInfo(list);
            // Distributors are dropped only when more than one account was found, so a user whose
            // single account is a distributor can still log in. Example: 1 distributor entry is
            // kept; 3 entries with 1 distributor leave 2.
            if (list != null && list.Count > 1)
            {
                list =
                    list.Where(t => t.IsDistribution == 0).ToList();
            }
            if (list != null)
            {
                // Sorting by manufacturer name and then company name makes the account picker
                // order stable.
                list =
                    list.OrderBy(a => a.ManufacturersName).ThenBy(a => a.CompanyName).ToList();
            }

            // State is 1 only when every remaining account shares one ManufacturersId, and 0 when
            // the list is empty or spans several. Example: two accounts both under manufacturer A
            // give State 1; one under A and one under B give 0.
            return new ReturnData
            {
                Result = list != null && list.Count > 0,
                ReturnObj = list,
                State = (list == null || list.Count <= 0) ? 0 : list.GroupBy(l => l.ManufacturersId).Count() > 1 ? 0 : 1
            };
        }

        /// <summary>
        /// 登录同时判断是否有多个账户（供小卡片使用）
        /// </summary>
        public ReturnData IsMoreLoginAccountForSmallCard(string accountorphone, string password, bool ismd5pw, Tuple<Guid, bool, List<Guid>> moremanuidtuple)
        {
            // Same hashing rule as IsMoreLoginAccount: a null password stays null and ismd5pw
            // skips the MD5 step.
            var md5pw = password;
            if (password != null)
            {
                md5pw = ismd5pw ? password : MD5encryption.MD5(password);
            }
            IList<LoginData> list = this.LoginInAccountList(accountorphone, md5pw, moremanuidtuple, 0, "", null);
            // Runs first and replaces the list through ref, so accounts of banned customers never
            // reach the enrichment steps.
            AccountRemoveForSmallCard(ref list);
            AccountSetCustomerInfo(list);
            // Same sub-account and "-staff" filter as the other login flows, applied after the
            // customer type has been set.
            list = list.Where(t => t.CustomerAccountType != 6 && !t.Account.ToLower().EndsWith("-staff")).ToList();
            // Must run before the company step, which reads AccountTypeForSmallCard == 4 set here
            // to spot distributors.
            AccountSetDistributionInfoForSmallCard(list);
            // Distributors are kept in this flow; the company step marks them with IsDistribution
            // = 1 instead of removing them.
            AccountSetCompanyInfoForSmallCard(list);
            if (list != null)
            {
                list =
                    list.OrderBy(a => a.ManufacturersName).ThenBy(a => a.CompanyName).ToList();
            }

            // Same Result and State rules as IsMoreLoginAccount: State 1 only when all accounts
            // belong to one manufacturer.
            return new ReturnData
            {
                Result = list != null && list.Count > 0,
                ReturnObj = list,
                State = (list == null || list.Count <= 0) ? 0 : list.GroupBy(l => l.ManufacturersId).Count() > 1 ? 0 : 1
            };
        }

        /// <summary>
        /// 查找账户所属的公司信息
        /// </summary>
        private void AccountSetCompanyInfo(IList<LoginData> loginList)
        {
            // Both branches below assign companyData, so a value left over from an earlier account
            // is never reused.
            Model.CompanyData companyData = null;
            foreach (var loginData in loginList)
            {
                if (!string.IsNullOrEmpty(loginData.DBName))
                {

                    // Each account may live in a different tenant database, so a new
                    // CompanyDataBll is bound to its DBName. Entries without a DBName get neither
                    // company data nor a QuarazoDataId.
                    companyBll = new CompanyDataBll(loginData.DBName);
                    // Type 1 accounts look up the company row by their own Id; all other types use
                    // ParentId.
                    if (loginData.Type == 1) companyData = companyBll.GetModel(string.Format(" ManufacturersId='{0}'", loginData.Id));
                    else companyData = companyBll.GetModel(string.Format(" ManufacturersId='{0}'", loginData.ParentId));
                    // The set id is the account's own Id for type 1 and for multi-level type 2
                    // accounts, otherwise its ParentId. Example: a type 2 account that is not
                    // multi-level, with ParentId P, gets QuarazoDataId P.
                    if (loginData.Type == 1 || (loginData.Type == 2 && loginData.IsMultiLevel)) loginData.QuarazoDataId = loginData.Id;
                    else loginData.QuarazoDataId = loginData.ParentId;

                    // A company Id of 0 or less counts as not found and leaves the display fields
                    // untouched.
                    if (companyData != null && companyData.Id > 0)
                    {
                        loginData.CompanyId = companyData.Id;
                        loginData.CompanyIdStr = companyData.Id.ToString();
                        // Shows the short name when it has one, otherwise the full name.
                        loginData.CompanyName = string.IsNullOrEmpty(companyData.ShortName) ? companyData.Name : companyData.ShortName;
                        loginData.CreateTime = companyData.CreateTime;
                    }
                }
            }
        }

        /// <summary>
        /// 查找账户所属的公司信息（供小卡片使用）
        /// </summary>
        private void AccountSetCompanyInfoForSmallCard(IList<LoginData> loginList)
        {
            Model.CompanyData companyData = null;
            foreach (var loginData in loginList)
            {
                if (!string.IsNullOrEmpty(loginData.DBName))
                {

                    companyBll = new CompanyDataBll(loginData.DBName);
                    // Reset for each account because not every branch below assigns a value;
                    // without the reset the previous account's company would be reused.
                    companyData = null;
                    // Branch order matters: type 1, then type 3, then distributors
                    // (AccountTypeForSmallCard 4 from the distribution step), then multi-level
                    // accounts. A type 2 account that fits none of these gets no company data and
                    // keeps its AccountTypeForSmallCard.
                    if (loginData.Type == 1)
                    {
                        companyData = companyBll.GetModel(string.Format(" ManufacturersId='{0}'", loginData.Id));
                        loginData.AccountTypeForSmallCard = 1;
                    }
                    else if (loginData.Type == 3)
                    {
                        // Type 3 accounts take the company of their parent.
                        companyData = companyBll.GetModel(string.Format(" ManufacturersId='{0}'", loginData.ParentId));
                        loginData.AccountTypeForSmallCard = 3;
                    }
                    else if (loginData.AccountTypeForSmallCard == 4)
                    {
                        // Distributors take their parent's company and are flagged with
                        // IsDistribution = 1 here rather than in the distribution step.
                        companyData = companyBll.GetModel(string.Format(" ManufacturersId='{0}'", loginData.ParentId));
                        loginData.IsDistribution = 1;
                    }
                    else if (loginData.IsMultiLevel)
                    {
                        // A multi-level account owns its own company row, looked up by its own Id,
                        // and is shown as type 2.
                        companyData = companyBll.GetModel(string.Format(" ManufacturersId='{0}'", loginData.Id));
                        loginData.AccountTypeForSmallCard = 2;
                    }
                    // Same set-id rule as AccountSetCompanyInfo. It must be set before the logo
                    // path below, which embeds QuarazoDataId.
                    if (loginData.Type == 1 || (loginData.Type == 2 && loginData.IsMultiLevel)) loginData.QuarazoDataId = loginData.Id;
                    else loginData.QuarazoDataId = loginData.ParentId;

                    if (companyData != null && companyData.Id > 0)
                    {
                        loginData.CompanyId = companyData.Id;
                        loginData.CompanyIdStr = companyData.Id.ToString();
                        loginData.CompanyName = string.IsNullOrEmpty(companyData.ShortName) ? companyData.Name : companyData.ShortName;
                        loginData.CreateTime = companyData.CreateTime;
                        // The logo path is built from manufacturer id, set id and company IdStr,
                        // in the form
                        // "/{ManufacturersId}/{QuarazoDataId}/CompanyLogo/{IdStr}/ComnpanyAppLogo.png",
                        // and only when a company was found.
                        loginData.LoginUrl = string.Format("/{0}/{1}/CompanyLogo/{2}/ComnpanyAppLogo.png", loginData.ManufacturersId, loginData.QuarazoDataId, companyData.IdStr);
                    }
                }
            }
        }

        /// <summary>
        /// 查找账户是否为经销商
        /// </summary>
        private void AccountSetDistributionInfo(IList<LoginData> loginList)
        {
            // Only type 2 accounts are checked. The flag is only ever set to 1 and never cleared.
            foreach (var loginData in loginList)
            {
                if (!string.IsNullOrEmpty(loginData.DBName))
                {
                    DistributionMemberBll distrubutionBll = new DistributionMemberBll(loginData.DBName);
                    if (loginData.Type == 2)
                    {
                        // A matching member must be audited (AuditState 1), released (Release 1)
                        // and have a UseState other than 3, for this customer under this
                        // manufacturer.
                        if (distrubutionBll.GetModel(string.Format("CustomerId='{0}' AND ManufacturersId='{1}' AND AuditState=1 AND UseState!=3 AND Release=1", loginData.Id, loginData.ManufacturersId)) != null)
                        {
                            loginData.IsDistribution = 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 查找账户是否为经销商(供小卡片使用)
        /// </summary>
        private void AccountSetDistributionInfoForSmallCard(IList<LoginData> loginList)
        {
            foreach (var loginData in loginList)
            {
                if (!string.IsNullOrEmpty(loginData.DBName))
                {
                    // Uses the same tenant-per-account pattern and the same member criteria as
                    // AccountSetDistributionInfo.
                    DistributionMemberBll distrubutionBll = new DistributionMemberBll(loginData.DBName);
                    if (loginData.Type == 2)
                    {
                        // Keeps the member row so its Id can be recorded as DistributionId.
                        Model.DistributionMember distributionMember = distrubutionBll.GetModel(string.Format("CustomerId='{0}' AND ManufacturersId='{1}' AND AuditState=1 AND UseState!=3 AND Release=1", loginData.Id, loginData.ManufacturersId));
                        if (distributionMember != null)
                        {
                            // Sets the marker value 4 that AccountSetCompanyInfoForSmallCard
                            // checks later.
                            loginData.AccountTypeForSmallCard = 4;
                            loginData.DistributionId = distributionMember.Id.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据供应商判断是否已被禁用，移除掉禁用的账号信息（供小卡片使用）
        /// </summary>
        private void AccountRemoveForSmallCard(ref IList<LoginData> loginList)
        {
            // Ids are collected first and removed after the loop, because the list cannot change
            // while it is being enumerated.
            List<Guid> removeList = new List<Guid>();
            foreach (var loginData in loginList)
            {
                if (!string.IsNullOrEmpty(loginData.DBName))
                {
                    CustomerDataBll cusBll = new CustomerDataBll(loginData.DBName);
                    // The string from GetMultiLevelParentIds is inserted as-is into an IN (...)
                    // list. The account is dropped when any customer row in that list is banned
                    // (IsBan = 1).
                    string ckid = cusBll.GetMultiLevelParentIds(loginData.Id);
                    if (cusBll.Exists(string.Format("Id in ({0}) AND IsBan=1", ckid)))
                    {
                        removeList.Add(loginData.Id);
                    }
                }
            }
            // Assigning through ref replaces the caller's list. Removal matches by Id, so every
            // entry sharing a removed Id disappears.
            loginList = loginList.Where(t => !removeList.Contains(t.Id)).ToList();
        }

        /// <summary>
        /// 查找账户是否为客户账号子账号
        /// </summary>
        private void AccountSetCustomerInfo(IList<LoginData> loginList)
        {
            // Only type 2 accounts are loaded from the customer table; the marker is set to 6 and
            // never cleared.
            Model.CustomerData customerData = null;
            CustomerDataBll customerDataBll = null;
            foreach (var loginData in loginList)
            {
                if (!string.IsNullOrEmpty(loginData.DBName))
                {
                    customerDataBll = new CustomerDataBll(loginData.DBName);
                    customerData = loginData.Type == 2 ? customerDataBll.GetModel(loginData.Id) : null;
                    if (customerData != null && customerData.AccountType == 6)
                    {
                        loginData.CustomerAccountType = 6;
                    }
                }
            }
        }

        /// <summary>
        /// 查找账户是否为客户账号子账号（供小卡片使用）
        /// </summary>
        private void AccountSetCustomerInfoForSmallCard(IList<LoginData> loginList)
        {
            // Same logic as AccountSetCustomerInfo: type 2 accounts whose customer row has
            // AccountType 6 are marked with CustomerAccountType 6.
            Model.CustomerData customerData = null;
            CustomerDataBll customerDataBll = null;
            foreach (var loginData in loginList)
            {
                if (!string.IsNullOrEmpty(loginData.DBName))
                {
                    customerDataBll = new CustomerDataBll(loginData.DBName);
                    customerData = loginData.Type == 2 ? customerDataBll.GetModel(loginData.Id) : null;
                    if (customerData != null && customerData.AccountType == 6)
                    {
                        loginData.CustomerAccountType = 6;
                    }
                }
            }
        }

        public bool isTransformAccount(Tuple<Guid, bool, List<Guid>> moremanuidtuple, Guid accountId, bool isContainOwn, bool isContainCustomer, bool isContainAgency, bool isContainStaff, bool isContainManufacturers)
        {
            // Takes the same scope tuple and isContain* flags as PhoneRelationAccountList, but the
            // data layer returns only a yes/no answer.
            return this.dal.isTransformAccount(moremanuidtuple, accountId, isContainOwn, isContainCustomer, isContainAgency, isContainStaff, isContainManufacturers);
        }

        public List<BraveRel.Model.LoginData> accountCk(string account)
        {
            // RepeatAccountExceptionRepair uses this lookup; more than one result there means the
            // account name is duplicated.
            return this.dal.accountCk(account);
        }

        public List<LoginData> accountCkList(string account)
        {
            return this.dal.accountCkList(account);
        }

        public Guid GetMIdByDbname(string dbName)
        {
            // Guid.Empty is returned when no row matches or when any error occurs.
            Guid guid = Guid.Empty;
            try
            {
                // A null dbName is treated as empty, and quotes are doubled for the
                // DataTable.Select literal.
                DataRow[] result = GetDBList().Select("DbName='" + (dbName ?? string.Empty).Replace("'", "''") + "'");
                if (result.Length > 0)
                {
                    // Only the first matching row counts; its MID column is parsed with
                    // Transform.TransGuid.
                    guid = Transform.TransGuid(result[0]["MID"].ToString());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return guid;
        }

        public string GetDbName(Guid id)
        {
            // Two overloads resolve a database name either by Guid or by numeric id.
            return this.dal.GetDbName(id);
        }

        public string GetDbName(long id)
        {
            return this.dal.GetDbName(id);
        }

        public long GetDbId(Guid id)
        {
            return this.dal.GetDbId(id);
        }

        public LoginData GetAccountInfo2(string account)
        {
            return this.dal.GetAccountInfo(account);
        }

        public string GetDB(Guid id)
        {
            // APILogin uses this to fill DataBaseName from the manufacturer id.
            return dal.GetDB(id);
        }

        public DataTable GetAppUpdateConfig(Guid ManufacturersId, bool EnableState, bool isGetVerify = false)
        {
            // GetAppVerifyState calls this with EnableState and isGetVerify both true.
            return dal.GetAppUpdateConfig(ManufacturersId, EnableState, isGetVerify);
        }

        public DataTable GetAppUpdateConfig(Guid ManufacturersId)
        {
            return dal.GetAppUpdateConfig(ManufacturersId);
        }

        public AppUpdateConfig GetAppUpdateConfig(Guid ManufacturersId, string fieldNames)
        {
            return dal.GetAppUpdateConfig(ManufacturersId, fieldNames);
        }

        public ManuImgOriginal GetImgOriginal(Guid ManufacturersId)
        {
            return dal.GetImgOriginal(ManufacturersId);
        }

        public ReturnData GetAppVerifyState(Guid ManufacturersId, string version)
        {
            ReturnData returnData = new ReturnData();

            // Defaults to true, which means not in review; only the check below can turn it false.
            returnData.Result = true;

            // Only enabled configs with verify data are read, and only the first row is used.
            DataTable dt = dal.GetAppUpdateConfig(ManufacturersId, true, true);

            if (dt != null && dt.Rows.Count > 0)
            {
                string downloadUrl = dt.Rows[0]["DownAniordUrl"].ToString();
                string packageName = dt.Rows[0]["PackageName"].ToString();
                string verson = dt.Rows[0]["VersionAniord"].ToString();
                // Holds the iOS version under review, compared with the client's version below.
                string versonIos = dt.Rows[0]["Versionios"].ToString();

                // Reports false (still in review) only when both versions are non-blank, equal
                // after trimming, and IsVerify is true. Example: client "2.1" and stored " 2.1 "
                // with IsVerify true give false.
                if (!string.IsNullOrWhiteSpace(versonIos) && !string.IsNullOrWhiteSpace(version) && version.Trim() == versonIos.Trim() && Transform.TransBool(dt.Rows[0]["IsVerify"].ToString()))
                {
                    returnData.Result = false;
                }
            }

            return returnData;
        }

        public ReturnData GetIOSAppIsHiddenScanCode(Guid ManufacturersId, string version)
        {
            ReturnData returnData = new ReturnData();

            // Defaults to false; stays false when there is no config row.
            returnData.Result = false;

            DataTable dt = dal.GetAppUpdateConfig(ManufacturersId);

            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first config row's IsHiddenScanCodeIOS flag counts.
                if (Transform.TransBool(dt.Rows[0]["IsHiddenScanCodeIOS"].ToString()))
                {
                    returnData.Result = true;
                }
            }

            return returnData;
        }

        public string GetYopDbName(string Appkey)
        {
            return dal.GetYopDbName(Appkey);
        }

        /// <summary>
        /// 检查登录账户是否重复
        /// </summary>
        /// <param name="account"></param>
        /// <returns>true 存在 false 不存在</returns>
        public bool ExistsFromView(string account)
        {
            // Guid.Empty means the check is not limited to one manufacturer.
            return ExistsFromView(account, Guid.Empty);
        }

        /// <summary>
        /// 检查登录账户是否重复
        /// </summary>
        /// <param name="account"></param>
        /// <param name="QuarazoDataId"></param>
        /// <returns></returns>
        public bool ExistsFromView(string account, Guid QuarazoDataId)
        {
            // An empty or null account is reported as existing, so callers reject it as a
            // duplicate.
            if (string.IsNullOrEmpty(account)) return true;
            // The account is trimmed and single quotes are doubled before it goes into the filter.
            string strWhere = string.Format("[account]='{0}'", account.Trim().Replace("'", "''"));
            if (QuarazoDataId != Guid.Empty)
            {
                // A non-empty id narrows the check to rows whose ManufacturersId column matches
                // it.
                strWhere = strWhere + string.Format(" and ManufacturersId='{0}'", QuarazoDataId);
            }
            return dal.ExistsFromView(strWhere);
        }

        public bool ExistsPhone(string Phone, Guid QuarazoDataId)
        {
            // Same rules as ExistsFromView: an empty phone counts as existing, and the value is
            // trimmed and quote-escaped.
            if (string.IsNullOrEmpty(Phone)) return true;
            string strWhere = string.Format("[Phone]='{0}'", Phone.Trim().Replace("'", "''"));
            if (QuarazoDataId != Guid.Empty)
            {
                strWhere = strWhere + string.Format(" and ManufacturersId='{0}'", QuarazoDataId);
            }
            return dal.ExistsFromView(strWhere);
        }

        public bool ExistsFromView(Guid id)
        {
            // Checks the same view by primary Id.
            return dal.ExistsFromView(string.Format("[Id]='{0}'", id));
        }

        public bool ExistsAccount(Guid id, string account)
        {
            bool flag = false;

            account = string.IsNullOrEmpty(account) ? account : account.Trim();
            account = account.Replace("'", "''");
            // Excludes the record with the given id, so an account never clashes with itself.
            // Example: renaming record A to "x" is true only if some record other than A already
            // uses "x".
            List<AccountManager> modelList = GetAccountManager(string.Format(" id<>'{0}' and Account='{1}'", id, account));
            if (modelList != null && modelList.Count > 0)
            {
                flag = true;
            }
            return flag;
        }

        public List<AccountManager> GetAccountManager(string strWhere)
        {
            return dal.GetAccountManager(strWhere);
        }

        public AccountManager GetAccountInfo(string strWhere)
        {
            AccountManager accountModel = null;
            // Returns the first match or null; more than one match is not treated as an error.
            List<AccountManager> modelList = GetAccountManager(strWhere);
            if (modelList != null && modelList.Count > 0)
            {
                accountModel = modelList[0];
            }
            return accountModel;
        }

        public AccountManager GetAccountInfo(string account, string password, bool isEncrypt)
        {
            // With isEncrypt the password is treated as already MD5-hashed; otherwise it is hashed
            // here before comparing. APIIsAuthorized passes true.
            return dal.GetAccountManager(account, isEncrypt ? password : MD5encryption.MD5(password));
        }

        public bool AccountManagerUpdate(AccountManager model)
        {
            return dal.AccountManagerUpdate(model);
        }

        public bool UpdateCustomerAccount(string updateStr, string whereStr)
        {
            return dal.UpdateCustomerAccount(updateStr, whereStr);
        }

        public LoginData GetAccountInfo(Guid id)
        {
            return dal.GetAccountInfo(id);
        }

        public string GetAccountName(string DBName, Guid userId, int userType, bool isGetName = true)
        {
            string accountName = string.Empty;

            // Without a DBName the default-constructed business objects are used; with one they
            // are bound to that tenant database.
            StaffDataBll staffData = new StaffDataBll();
            if (!string.IsNullOrEmpty(DBName))
                staffData = new StaffDataBll(DBName);

            CustomerDataBll customerData = new CustomerDataBll();
            if (!string.IsNullOrEmpty(DBName))
                customerData = new CustomerDataBll(DBName);

            // isGetName chooses the display name; otherwise the login account name is returned.
            // Any unknown userType gives an empty string.
            switch (userType)
            {
                // Manufacturers are read through the data layer here, not from the tenant
                // database.
                case 1:
                    Manufacturers manuData = GetManufacturers(userId);
                    accountName = isGetName ? manuData.Name : manuData.Account;
                    break;
                case 3:
                    Model.StaffData staff = staffData.GetModel(userId);
                    accountName = isGetName ? staff.Name : staff.Account;
                    break;
                // User types 2 and 4 both read the customer table and return the same fields.
                case 2:
                    Model.CustomerData customerStaff1 = customerData.GetModel(userId);
                    accountName = isGetName ? customerStaff1.CustomerName : customerStaff1.Account;
                    break;
                case 4:
                    Model.CustomerData customerStaff2 = customerData.GetModel(userId);
                    accountName = isGetName ? customerStaff2.CustomerName : customerStaff2.Account;
                    break;
                default:
                    break;
            }
            return accountName;
        }

        public bool ManufacturerCheckPower(Guid manuId, long powerNo, string PowerNos = null)
        {
            // Without a supplied list, the answer comes from the Power table in the
            // "WelleLixDB_Sys" database.
            if (string.IsNullOrEmpty(PowerNos))
            {
                // dbo.split breaks the stored comma-separated PowerNos so the power number can be
                // matched as a whole item.
                string sql =
                    $"select count(0) from [Power] where [ManufacturersId]='{manuId}' and exists(select top 1 items from dbo.split(PowerNos,',') where items = '{powerNo}')";
                BaseDal baseDal = new BaseDal("WelleLixDB_Sys");
                // Any count above zero grants the power.
                int count = (int)baseDal.GetSingle(sql);
                if (count <= 0) return false;
                else return true;
            }
            // With a supplied list, each comma-separated item is parsed and compared. Example:
            // "101,333" with powerNo 333 returns true.
            var json = PowerNos.Split(',');

            foreach (var item in json)
            {
                if (Transform.TransInt64(item) == powerNo)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 是否装修服务供应商
        /// </summary>
        /// <param name="manuId"></param>
        /// <returns></returns>
        public bool IsLoadingFeePower(Guid manuId, Guid affidataId)
        {
            // True only when the manufacturer id equals the set id and power number 333 passes the
            // non-standard check.
            return manuId == affidataId && NonStandardCheckPower(manuId, 333);
        }

        /// <summary>
        /// 非标功能权限检测内调方法
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="powerNo"></param>
        /// <returns></returns>
        public bool NonStandardCheckPower(Guid manuId, long powerNo)
        {
            // Defaults to granted. Only power numbers listed under the utility "NonStandardPower"
            // config keys are actually checked. Example: config {333} with powerNo 100 returns
            // true without any lookup.
            bool powerResult = true;
            if (ConfigHelper.GetConfigKeysInt32("utility", "NonStandardPower").Contains((int)powerNo))
            {
                powerResult = ManufacturerCheckPower(manuId, powerNo);
            }
            return powerResult;
        }

        public string GetWxSmallVerType(Guid ManufacturersId)
        {
            return dal.GetWxSmallVerType(ManufacturersId);
        }

        public Model.WeixPlayConfig GetWxCofigPara(Guid ManufacturersId)
        {
            return dal.GetWxCofigPara(ManufacturersId);
        }

        public List<Model.Notice_Sys> GetManuSysList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetManuSysList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public Model.Notice_Sys GetManuSysItem(Guid id, int type)
        {
            return dal.GetManuSysItem(id, type);
        }

        public Model.Notice_Sys GetManuSysItem(Guid id)
        {
            return dal.GetManuSysItem(id);
        }

        public Model.Notice_Sys GetTopManuSysItem(int type, Guid userId, bool isManu)
        {
            // Reads every notice this user has marked as read, across all notice types, from the
            // default notice database.
            var readList = new SystemNoticeReadBll().GetModelList(string.Format("[CustomerId]='{0}'", userId));
            string readIds = string.Empty;
            // When readList is null, the lifted comparison with a null count is false, so the loop
            // is skipped and readIds stays empty.
            for (int i = 0; i < (readList?.Count()); i++)
            {
                readIds += string.Format("'{0}'", readList[i].SysNoticeId);
                // Produces quoted, comma-separated ids. Example: two read notices a and b give
                // "'a','b'", with no trailing comma.
                if (i < (readList?.Count() - 1))
                    readIds += ",";
            }
            // The data layer gets the read ids together with the type and manufacturer flag, a top
            // count of 1 and fixed flags true and false.
            return dal.GetTopManuSysItem(type, readIds, isManu, 1, true, false);
        }

        public Model.Notice_Sys GetTopManuSysItem(string dbkey, int type, Guid userId, bool isManu, bool isRead = true)
        {
            // This overload reads from the notice database named by dbkey and only counts reads of
            // the same notice type.
            var readList = new SystemNoticeReadBll(dbkey).GetModelList(string.Format("[CustomerId]='{0}' and Type={1} ", userId, type));
            string readIds = string.Empty;
            for (int i = 0; i < (readList?.Count()); i++)
            {
                readIds += string.Format("'{0}'", readList[i].SysNoticeId);
                if (i < (readList?.Count() - 1))
                    readIds += ",";
            }
            // The caller's isRead flag replaces the fixed true of the other overload.
            return dal.GetTopManuSysItem(type, readIds, isManu, 1, isRead, false);
        }

        public List<Model.Notice_Sys> GetTopManuSysItemList(string dbkey, bool isManu, int type, Guid userId, int top, bool isPopup, bool isRead = true)
        {
            // Same read-id list as GetTopManuSysItem, limited by user and notice type in the dbkey
            // database.
            var readList = new SystemNoticeReadBll(dbkey).GetModelList(string.Format("[CustomerId]='{0}' and Type={1} ", userId, type));
            string readIds = string.Empty;
            for (int i = 0; i < (readList?.Count()); i++)
            {
                readIds += string.Format("'{0}'", readList[i].SysNoticeId);
                if (i < (readList?.Count() - 1))
                    readIds += ",";
            }
            // Passes the caller's top count, read flag and popup flag to the list query.
            return dal.GetTopManuSysItemList(type, readIds, top, isManu, isRead, isPopup);
        }

        public List<Model.AttachmentOtherData> GetSysAttachmentList(string strWhere)
        {
            return dal.GetSysAttachmentList(strWhere);
        }

        public DataTable GetList(string sql)
        {
            // Only the first table of the returned DataSet is used.
            return this.dal.Query(sql).Tables[0];
        }

        /// <summary>
        /// 修复重复账号，第一次发现的重复账号不做修复，第二次发现修复
        /// </summary>
        /// <param name="account"></param>
        /// <param name="currentAccountId"></param>
        public void RepeatAccountExceptionRepair(string account, Guid currentAccountId)
        {
            try
            {
                // ExceptionHandler.HandleException also serves as the log here, recording how many
                // accounts share the name.
                List<LoginData> accountCkResult = accountCk(account);
                ExceptionHandler.HandleException("查询账号数的结果：" + accountCkResult.Count);
                // Repairs run only when more than one account shares the name. The account given
                // as currentAccountId keeps its name.
                if (accountCkResult.Count > 1)
                {
                    ExceptionHandler.HandleException("执行方法RepeatAccountExceptionRepair");
                    // Every other duplicate is renamed, one at a time.
                    foreach (LoginData ld in accountCkResult.Where(x => x.Id != currentAccountId).ToList())
                    {
                        Guid loseAccountId = ld.Id;
                        string loseAccount = ld.Account;
                        Guid manuId = ld.ManufacturersId;
                        // Each duplicate's database comes from its own ManufacturersId, so the
                        // duplicates may sit in different tenant databases.
                        string dbName = GetDbName(manuId);
                        var customerBll = new CustomerDataBll(dbName);
                        // The duplicate is loaded as a customer record in that tenant database.
                        var customerModel = customerBll.GetModel(loseAccountId);
                        string phone = customerModel.LinkmanPhone;
                        // The contact phone is the base of the new name; an empty phone or "0"
                        // falls back to the current account name.
                        if (string.IsNullOrEmpty(phone) || "0".Equals(phone)) phone = customerModel.Account;
                        // The new name is the base plus the output of GenerateUniqueNumLetter(4).
                        string newAccount = phone + GetRandomId.GenerateUniqueNumLetter(4);
                        // Quotes in the new name are doubled. The operation log is written only
                        // when the update succeeds.
                        if (customerBll.Update("Account = '" + newAccount.Replace("'", "''") + "'", string.Format("Id = '{0}'", loseAccountId)))
                        {
                            ExceptionHandler.HandleException(string.Format("修复账号重复问题(旧账号：{0} 新账号：{1}),厂家ID：{2}, 用户ID：{3}", loseAccount, newAccount, manuId, loseAccountId));
                            try
                            {
                                var accountInfo = GetAccountInfo(loseAccountId);
                                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(true);
                                // Frame 1 of the stack trace is the method that called this one,
                                // recorded as the log's action and class.
                                var method = st.GetFrame(1).GetMethod();
                                new OperationLogbll().Add(
                                    new Model.OperationLog()
                                    {
                                        Id = Guid.NewGuid(),
                                        ManufacturersId = accountInfo.ManufacturersId,
                                        ManufacturersName = dbName,
                                        Action = method.Name,
                                        ActionName = method.ReflectedType.Name,
                                        CreateTime = DateTime.Now,
                                        Position = method.ReflectedType.Name + "/" + method.Name,
                                        Message = string.Format("修复账号重复问题(旧账号：{0} 新账号：{1})", loseAccount, newAccount),
                                        AccountId = loseAccountId,
                                        AccountName = accountInfo.Account
                                    }
                                    );
                            }
                            catch (Exception e)
                            {
                                // A logging failure is recorded but does not undo the rename.
                                ExceptionHandler.HandleException("修复账号重复问题写日志失败！" + e);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // All errors are swallowed and logged, so this method never throws to its caller.
                ExceptionHandler.HandleException("修复重复账号出错！" + ex);
            }
        }

        public IList<Model.WXSmallShopInfoConfig> GetWXSmallShopInfoConfigList(Guid manufacturersId, Guid affidataId)
        {
            // Only non-empty ids are added to the filter, joined with "and". When both are
            // Guid.Empty the filter string stays empty.
            string whereStr = "";
            if (manufacturersId != Guid.Empty)
                whereStr += $" ManufacturersId='{manufacturersId}' ";
            // The "and" is added only when a manufacturer clause already exists.
            if (affidataId != Guid.Empty)
                whereStr = whereStr + (string.IsNullOrWhiteSpace(whereStr) ? "" : " and ") + $" QuarazoDataId='{affidataId}' ";
            return dal.GetWXSmallShopInfoConfigList(whereStr);
        }

        public Dictionary<string, string> GetWxSmallAppIdAndSecret(Guid manufacturersId, Guid affidataId)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            string appId = string.Empty, appSecret = string.Empty;
            // Lookup order: the config for this manufacturer and set, then the manufacturer's own
            // config, then the utility "WxSamllTest" values.
            var wxSmallConfig = this.GetWXSmallShopInfoConfigList(manufacturersId, affidataId).FirstOrDefault();
            if (wxSmallConfig != null)
            {
                appId = wxSmallConfig.AppId;
                appSecret = wxSmallConfig.AppSecret;
            }
            else
            {
                // When both ids are equal the manufacturer fallback would repeat the same query,
                // so this branch goes straight to the config values.
                if (manufacturersId != affidataId)
                {
                    wxSmallConfig = this.GetWXSmallShopInfoConfigList(manufacturersId, manufacturersId).FirstOrDefault();
                    if (wxSmallConfig != null)
                    {
                        appId = wxSmallConfig.AppId;
                        appSecret = wxSmallConfig.AppSecret;
                    }
                    else
                    {
                        // The config values are used when neither the set nor the manufacturer has
                        // a mini-program config row.
                        appId = ConfigHelper.GetConfig("utility", "WxSamllTest", "AppId");
                        appSecret = ConfigHelper.GetConfig("utility", "WxSamllTest", "AppSecret");
                    }
                }
                else
                {
                    appId = ConfigHelper.GetConfig("utility", "WxSamllTest", "AppId");
                    appSecret = ConfigHelper.GetConfig("utility", "WxSamllTest", "AppSecret");
                }
            }

            // Both keys are always present, even when the values are empty.
            dic.Add("WXSmallAppId", appId);
            dic.Add("WXSmallAppSecret", appSecret);

            return dic;
        }

        public string GetWxSmallAppSecret(string appId)
        {
            string result = string.Empty;

            // A null appId is treated as empty and quotes are doubled; the first matching row's
            // secret wins, otherwise an empty string is returned.
            var dt = dal.GetWXSmallShopInfoConfigList("AppId='" + (appId ?? string.Empty).Replace("'", "''") + "'");
            if (dt != null && dt.Count > 0)
            {
                result = dt[0].AppSecret;
            }
            return result;
        }

        public IList<Model.WXSmallShopInfoConfig> GetWXSmallShopInfoConfigList(string where)
        {
            return dal.GetWXSmallShopInfoConfigList(where);
        }

        public string GetAppSecret(string appId)
        {
            // Uses a data-layer query by AppId instead of a filter string; the first row's secret
            // wins, otherwise an empty string is returned.
            IList<Model.WXSmallShopInfoConfig> configList = dal.GetWXSmallShopInfoConfigListByAppId(appId);
            if (configList != null && configList.Count > 0)
                return configList[0].AppSecret;

            return string.Empty;
        }

        public SystemConfig GetConfigFromSys(Guid systemUserId)
        {
            // A second AccountBll is created for the lookup instead of using this instance.
            var bll = new AccountBll();
            SystemConfig systemConfig = new SystemConfig();
            var systemUserInfo = bll.GetAccountInfo(systemUserId);
            if (systemUserInfo != null)
            {
                // When the account is missing, a default SystemConfig is returned unchanged.
                systemConfig.MaxAccountCount = systemUserInfo.MaxAccountCount;
                systemConfig.MaxLevel = systemUserInfo.MaxLevel;
            }
            return systemConfig;
        }

        /// <summary>
        /// 新增缓存数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddCacheData(CacheData model)
        {
            return dal.AddCacheData(model);
        }

        /// <summary>
        /// 根据缓存Id得到实体数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CacheData GetCacheData(long id)
        {
            return dal.GetCacheData(id);
        }

        /// <summary>
        /// 根据缓存内容得到实体数据
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public CacheData GetCacheDataContent(string content)
        {
            return dal.GetCacheDataContent(content);
        }

        /// <summary>
        /// 根据缓存Id删除该缓存，返回是否删除成功的结果
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteCacheData(long id)
        {
            return dal.DeleteCacheData(id);
        }

        /// <summary>
        /// 修改目标厂家记录
        /// </summary>
        /// <param name="updateStr"></param>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public bool UpdateManufacturersData(string updateStr, string whereStr)
        {
            return dal.UpdateManufacturersData(updateStr, whereStr);
        }

        public bool UpdateManufacturersData(BraveRel.Model.Manufacturers item)
        {
            return dal.UpdateManufacturersData(item);
        }

        public bool UpdatePassworManufacturersData(Guid id, string newPassword)
        {
            try
            {
                // The change is logged only for an existing account whose stored Password differs
                // from the new value, by plain string comparison.
                var accinfo1 = GetAccountInfo(id);
                if (accinfo1 != null && accinfo1.Id != Guid.Empty && !accinfo1.Password.Equals(newPassword))
                {
                    System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(true);
                    // Frame 1 is the method that called this one; its name and class go into the
                    // log.
                    var method = st.GetFrame(1).GetMethod();
                    new OperationLogbll().Add(
                        new Model.OperationLog()
                        {
                            Id = Guid.NewGuid(),
                            ManufacturersId = accinfo1.Id,
                            Action = method.Name,
                            ActionName = method.ReflectedType.Name,
                            CreateTime = DateTime.Now,
                            Position = method.ReflectedType.Name + "/" + method.Name,
                            Message = "厂家修改密码",
                            AccountId = id,
                            AccountName = accinfo1.Account
                        }
                        );
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e, "厂家修改密码写日志失败！");
            }
            // The update runs whether or not logging succeeded or was skipped.
            return dal.UpdatePassworManufacturersData(id, newPassword);
        }

        /// <summary>
        /// 是否存在da
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ExistsManufacturersData(Guid id)
        {
            return dal.ExistsManufacturersData(id);
        }

        public bool IsManuMultiLevel(Guid manuId)
        {
            // True only for a released manufacturer (Release 1) flagged as multi-level.
            return dal.ExistsManufacturersData(String.Format("[Id]='{0}' AND [IsMultiLevel]=1 AND [Release]=1", manuId));
        }

        /// <summary>
        /// 根据厂家Id，返回具体的厂家信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Manufacturers GetManufacturers(Guid id)
        {
            return dal.GetManufacturers(id);
        }

        /// <summary>
        /// 获得厂家的信息列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public List<BraveRel.Model.Manufacturers> GetManufacturersList(string strWhere)
        {
            return dal.GetManufacturersList(strWhere);
        }

        public bool IsQYBValid(Guid id)
        {
            // Valid only while the QYB end time is strictly later than the local current time.
            return GetManufacturers(id).QYBEndTime > DateTime.Now;
        }

        public string GetUpperAccountIds(Guid accountId)
        {
            return dal.GetUpperAccountIds(accountId);
        }

        public string GetUpperAccountIds(List<Guid> accountIdList)
        {
            return dal.GetUpperAccountIds(accountIdList);
        }

        public IList<Guid> GetUpperAccountIdList(List<Guid> accountIdList, bool haveCur)
        {
            return dal.GetUpperAccountIdList(accountIdList, haveCur);
        }

        public AccountManager GetAccountById(Guid accountId)
        {
            AccountManager accountModel = null;
            // Returns the first account with this Id, or null when there is none.
            List<AccountManager> modelList = GetAccountManager(string.Format("Id='{0}'", accountId));
            if (modelList != null && modelList.Count > 0)
            {
                accountModel = modelList[0];
            }
            return accountModel;
        }

        public LoginData GetManufacturerInfo(Guid mid)
        {
            return dal.GetManufacturerInfo(mid);
        }
        /// <summary>
        /// 添加或更新登录域名数据
        /// </summary>
        /// <param name="manufacturersId">厂家Id</param>
        /// <param name="quarazoDataId">账套Id</param>
        /// <param name="loginDomain">登录域名</param>
        /// <returns></returns>
        public bool InsertOrUpdateLoginDomain(Guid manufacturersId, Guid quarazoDataId, string loginDomain)
        {
            return dal.InsertOrUpdateLoginDomain(manufacturersId, quarazoDataId, loginDomain);
        }
        /// <summary>
        /// 是否存在独立域名
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool IsLoginDomain(Guid quarazoDataId)
        {
            // A set has its own domain only when a row with a non-empty, non-null LoginDomain
            // exists.
            return ExistsLoginDomainData(string.Format("QuarazoDataId='{0}' and LoginDomain <> '' and LoginDomain is not null", quarazoDataId));
        }

        public bool IsWebSiteUrl(string hostUrl)
        {
            // An empty host returns false without reading the XML file.
            if (!string.IsNullOrEmpty(hostUrl))
            {
                DataTable dt = XmlHelper.Xml2DataTable(HttpContext.Current.Request.PhysicalApplicationPath + "WebConfiguration\\Configuration\\WebsiteUrl.xml");
                if (dt != null)
                {
                    // Matches the whole host against the key column after doubling quotes.
                    DataRow[] dr = dt.Select(string.Format("key='{0}'", hostUrl.Replace("'", "''")));
                    if (dr != null && dr.Length > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 判断当前厂家是否存在在独立域名中
        /// </summary>
        /// <param name="manuId"></param>
        /// <returns></returns>
        public bool IsMidExitWebSiteUrl(Guid manuId)
        {
            if (manuId != Guid.Empty)
            {
                DataTable dt = XmlHelper.Xml2DataTable(HttpContext.Current.Request.PhysicalApplicationPath + "WebConfiguration\\Configuration\\WebsiteUrl.xml");
                if (dt != null)
                {
                    // Looks in the mid column instead of key, so any host mapped to this
                    // manufacturer counts.
                    DataRow[] dr = dt.Select(string.Format("mid='{0}'", manuId));
                    if (dr != null && dr.Length > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool ExistsLoginDomainData(string where)
        {
            return dal.ExistsLoginDomainData(where);
        }
        /// <summary>
        /// 根据当前域名来判断查找账套_Id
        /// </summary>
        /// <param name="domain"></param>
        /// <returns></returns>
        public Guid GetQuarazoDataIdByDomain(string domain)
        {
            return dal.GetQuarazoDataIdByDomain(domain);
        }

        public List<Guid> GetQuarazoDataIdByDomain(List<string> domainList)
        {
            return dal.GetQuarazoDataIdByDomain(domainList);
        }

        /// <summary>
        /// 获取账户登录域名
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public string GetDomainByAccount(string account)
        {
            return dal.GetDomainByAccount(account);
        }
        /// <summary>
        /// 根据AffiDataId 获得登录域名
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public string GetDomainByQuarazoDataId(Guid quarazoDataId)
        {
            string result = string.Empty;
            // Guid.Empty returns an empty string without querying.
            if (quarazoDataId != Guid.Empty)
            {
                // Only the first login-domain row's LoginDomain is used.
                var ldd = dal.LoginDomainDataList(string.Format(" QuarazoDataId='{0}'", quarazoDataId));
                if (ldd != null && ldd.Count > 0)
                    result = ldd[0].LoginDomain;
            }
            return result;
        }

        public LoginDomainData GetAccountIdByLoginDomain(string loginDomain)
        {
            return dal.GetAccountIdByLoginDomain(loginDomain);
        }
        /// <summary>
        /// 获取登录域名URL，为空则获取默认URL
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        /// <param name="defaultNetUrl"></param>
        /// <returns></returns>
        public string GetLoginDomainUrl(Guid mid, Guid affidataId, string defaultNetUrl = "")
        {
            string loginDomainUrl = string.Empty;

            // Order of resolution: WebsiteUrl.xml by set id, then by manufacturer id; then
            // LoginDomainData by set id, then by manufacturer id; otherwise the default web URL.
            string xmlPath = HttpContext.Current.Request.PhysicalApplicationPath + "WebConfiguration\\Configuration\\WebsiteUrl.xml";
            if (File.Exists(xmlPath))
            {
                DataTable dt = XmlHelper.Xml2DataTable(xmlPath);
                if (dt != null)
                {
                    // The set's own mapping wins; the manufacturer's mapping is used only when the
                    // set has none.
                    DataRow[] dr = dt.Select(string.Format("mid='{0}'", affidataId));
                    if (dr == null || dr.Length == 0)
                        dr = dt.Select(string.Format("mid='{0}'", mid));
                    if (dr != null && dr.Length > 0)
                    {
                        loginDomainUrl = dr[0]["key"].ToString();
                    }
                }
            }
            else ExceptionHandler.HandleException("文件" + xmlPath + "不存在");
            // The caller's defaultNetUrl overrides the PCWebUrl config; a fixed URL is used only
            // when both are empty.
            string defaultWebUrl = ConfigHelper.GetConfig("utility", "PCWebUrl", "Url");
            if (!string.IsNullOrEmpty(defaultNetUrl))
            {
                defaultWebUrl = defaultNetUrl;
            }

            if (string.IsNullOrEmpty(defaultWebUrl))
            defaultWebUrl = "https://orderhub.example";
            // Login-domain rows are consulted only when the XML file gave no host.
            if (string.IsNullOrEmpty(loginDomainUrl))
            {
                string whereStr = string.Format(" [QuarazoDataId] = '{0}' ", affidataId);
                var ldds = dal.LoginDomainDataList(whereStr);
                if (ldds == null || ldds.Count == 0)
                {
                    // When the set has no login domain, the manufacturer id is tried as a set id.
                    whereStr = string.Format(" [QuarazoDataId] = '{0}' ", mid);
                    ldds = dal.LoginDomainDataList(whereStr);
                }
                if (ldds != null && ldds.Count > 0)
                {
                    var webUri = new Uri(defaultWebUrl);
                    string webUrl = webUri.Host;
                    string portUrl = "orderhub.example";
                    // The base domain comes from the default URL's host: two labels are used
                    // as-is, three labels drop the first, and any other count keeps the fixed
                    // base.
                    string[] hosts = webUrl.Split('.');
                    if (hosts.Length == 2)
                    {
                        portUrl = webUrl;
                    }
                    else if (hosts.Length == 3)
                    {
                        // Example: host "a.b.c" gives base "b.c".
                        portUrl = string.Format("{0}.{1}", hosts[1], hosts[2]);
                    }
                    // The login domain becomes a subdomain of the base. Example: login domain "x"
                    // with base "b.c" gives "x.b.c".
                    loginDomainUrl = string.Format("{0}.{1}", ldds[0].LoginDomain, portUrl);
                }
            }

            if (string.IsNullOrEmpty(loginDomainUrl))
            {
                loginDomainUrl = defaultWebUrl;
            }
            else
            {
                string httpType = "http";
                loginDomainUrl = string.Format("{0}://{1}", httpType, loginDomainUrl);
            }

            return loginDomainUrl;
        }

        public bool AddProductAllPushState(long id, Guid manufacturersId, Guid quarazoDataId, Guid operatorId)
        {
            return dal.AddProductAllPushState(id, manufacturersId, quarazoDataId, operatorId);
        }

        public ProductAllPushState GetProductAllPushState(Guid quarazoDataId, int? pushstate)
        {

            return dal.GetProductAllPushState(quarazoDataId, pushstate);
        }

        public long ProductAllPushingId(Guid quarazoDataId)
        {
            return dal.ProductAllPushingId(quarazoDataId);
        }

        public AIOAppUpdateConfig GetAIOAppUpdateConfig(Guid mid, int type = 0)
        {
            return dal.GetAIOAppUpdateConfig(mid, type);
        }

        /// <summary>
        /// 厂家权限
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        public string GetManuPowerNos(Guid manufacturersId)
        {
            return dal.GetManuPowerNos(manufacturersId);
        }

        /// <summary>
        /// 权限检测
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="powerNo"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool CheckPower(Guid mid, Guid customerId, PowerNo powerNo, int type, bool isNotStandard = false, string dbNme = "")
        {
            // The power check object is bound to the given database name, which may be empty.
            PowerDataBll powerDataBll = new PowerDataBll(dbNme);
            bool powerResult = true;

            // With isNotStandard set, the non-standard step is skipped and only the account-type
            // check below applies.
            if (!isNotStandard)
            {
                // Only powers listed in the NonStandardPower config are checked against the
                // manufacturer's power list.
                if (ConfigHelper.GetConfigKeysInt32("utility", "NonStandardPower").Contains((int)powerNo))
                {
                    powerResult = NonStandardCheckPower(mid, (long)powerNo);
                }
                // For these three power numbers the non-standard result is final and the
                // per-account check is skipped.
                if ((int)powerNo == (int)PowerNo.VerifySuppMembers)
                {
                    return powerResult;
                }
                if ((int)powerNo == 70504)//公司信息编辑的权限
                {
                    return powerResult;
                }
                if ((int)powerNo == 208)//查看订单的权限
                {
                    return powerResult;
                }
            }

            bool result = true;
            // Manufacturer and customer accounts always pass the per-account part; every other
            // type is checked for customerId in the power data.
            if (type == (int)Account_Type.Manu || type == (int)Account_Type.Customer)
            {
                result = true;
            }
            else
            {
                result = powerDataBll.CheckPower(customerId, (long)powerNo, null);
            }
            // Both parts must pass. Example: a staff account whose manufacturer has the power but
            // whose own check fails gets false.
            return result && powerResult;
        }

        #region API登录验签

        /// <summary>
        /// API登录验签
        /// </summary>
        public ReturnDataT<LoginAccount> APILogin(string account, string password, bool isAnchorLogin, bool isencrypt, string accountDESKey, int type = 0)
        {
            ReturnDataT<LoginAccount> returnDataT = new ReturnDataT<LoginAccount>();
            try
            {
                // isencrypt tells GetAccountInfo whether the password is already MD5-hashed.
                AccountManager accData = GetAccountInfo(account, password, isencrypt);

                if (accData != null)
                {
                    // A banned account is rejected only when it is not multi-level.
                    if (accData.IsBan && !accData.IsMultiLevel)
                    {
                        returnDataT.Result = false;
                        returnDataT.Message = "账号已禁用，请联系管理员";

                        return returnDataT;
                    }
                    else if (type == 1 && (!CheckPower(accData.ManufacturersId, accData.ID, PowerNo.QueryInventoryFlag, accData.Type) || accData.Type == (int)Account_Type.Customer || accData.Type == 4))
                    {
                        // With type 1, the account needs the QueryInventoryFlag power and must be
                        // neither a customer nor type 4.
                        returnDataT.Result = false;
                        returnDataT.Message = "无货源中心权限";

                        return returnDataT;
                    }
                    else if (isAnchorLogin && accData.Type == (int)Account_Type.Customer && !accData.IsMultiLevel)
                    {
                        // Anchor login rejects customers that are not multi-level, reporting them
                        // as unknown accounts.
                        returnDataT.Result = false;
                        returnDataT.Message = "账号不存在";

                        return returnDataT;
                    }
                    else
                    {
                        // The account record is copied into a LoginAccount, which is then both
                        // returned and serialized into the token.
                        LoginAccount accountInfo = Utility.ObjectToObject<LoginAccount>(accData);
                        // Manufacturer and customer accounts share one branch; type 3 uses the
                        // parent for both ids; other types keep the values that were copied.
                        switch (accountInfo.Type)
                        {
                            case (int)Account_Type.Manu:
                            case (int)Account_Type.Customer:

                                // For anchor login the live set is the account itself; otherwise
                                // it is the parent.
                                if (isAnchorLogin)
                                    accountInfo.QuarazoDataId_Live = accountInfo.ID;
                                else
                                    accountInfo.QuarazoDataId_Live = accountInfo.ParentId;
                                // Multi-level accounts and manufacturers form their own set; other
                                // customers belong to their parent's set.
                                if (accountInfo.IsMultiLevel || accountInfo.Type == (int)Account_Type.Manu)
                                    accountInfo.QuarazoDataId = accountInfo.ID;
                                else
                                    accountInfo.QuarazoDataId = accountInfo.ParentId;
                                break;
                            case 3:

                                accountInfo.QuarazoDataId = accountInfo.ParentId;

                                accountInfo.QuarazoDataId_Live = accountInfo.ParentId;
                                break;
                        }

                        // Looks up each resolved set's own parent so it can be carried in the
                        // token.
                        AccountManager accData1 = GetAccountById(accountInfo.QuarazoDataId_Live);

                        if (accData1 != null && accData1.ID != Guid.Empty)
                            accountInfo.QuarazoDataAccountParentId_Live = accData1.ParentId;

                        // The same lookup for the regular set id; a missing account leaves the
                        // parent field as it was.
                        AccountManager accData2 = GetAccountById(accountInfo.QuarazoDataId);

                        if (accData2 != null && accData2.ID != Guid.Empty)
                            accountInfo.QuarazoDataAccountParentId = accData2.ParentId;

                        // The database name is resolved from the manufacturer id and becomes part
                        // of the token.
                        accountInfo.DataBaseName = GetDB(accountInfo.ManufacturersId);

                        // The token is the JSON of accountInfo, DES-encrypted with accountDESKey
                        // and then Base64-encoded. APIIsAuthorized reverses these steps with the
                        // same key.
                        var loginAuthorization = Base64Helper.Base64Encode(MD5encryption.DesStrEncrypt(JsonConvert.SerializeObject(accountInfo), accountDESKey));

                        returnDataT.Result = true;
                        // The token travels in Message, while Data holds the plain account object.
                        returnDataT.Message = loginAuthorization;
                        returnDataT.Data = accountInfo;
                    }
                }
                else
                {
                    returnDataT.Result = false;
                    returnDataT.Message = "账号或密码错误";
                    return returnDataT;
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes a failed result carrying the exception message.
                returnDataT.Result = false;
                returnDataT.Message = ex.Message;
            }

            return returnDataT;
        }

        /// <summary>
        /// 验签
        /// </summary>
        /// <param name="authorization"></param>
        public bool APIIsAuthorized(string authorization, string accountDESKey)
        {
            try
            {
                // Reverses APILogin's steps: Base64-decode, decrypt with the same key, then
                // deserialize as AccountManager, with JSON properties matched by name.
                AccountManager accountLogin = Newtonsoft.Json.JsonConvert.DeserializeObject<AccountManager>(MD5encryption.GetDecryptStr(Base64Helper.Base64Decode(authorization), accountDESKey));

                if (accountLogin != null)
                {
                    // The password from the token is passed as already hashed, so it must match
                    // the stored hash exactly.
                    AccountManager accinfo = GetAccountInfo(accountLogin.Account, accountLogin.Password, true);
                    // Unlike APILogin, any banned account is rejected here, multi-level or not.
                    if (accinfo == null || accinfo.ID == Guid.Empty || accinfo.IsBan)
                    {
                        return false;
                    }
                    else
                    {
                        // The identity carries the account from the token, not the one just read
                        // from storage.
                        var identity = new Identity(accountLogin.Account, AccessTypeEnum.System);

                        // No roles are given to the principal.
                        GenericPrincipal user = new GenericPrincipal(identity, null);

                        identity.AccountInfo = accountLogin;

                        // Outside a web request the check still returns true, but no user is
                        // attached.
                        if (HttpContext.Current != null)
                        {
                            HttpContext.Current.User = user;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any decoding, decryption or lookup error is logged and reported as not
                // authorized.
                ExceptionHandler.HandleException(ex);

                return false;
            }

            return true;
        }
        #endregion
    }
}
