/*
 * Reads and writes the shared system database that holds accounts, manufacturers, tenant database
 * entries, app update settings, system notices, cached blobs and login domains. Every method
 * builds its SQL text, runs it through a fresh BaseDal from NewBaseDal and maps the DataSet result
 * by hand or through DataTableHelper, so no connection or other state survives between calls. The
 * account-list methods combine several helpers: GetMidAndId splits caller ids into manufacturer
 * ids and account ids, LowerAccountIdList_Manu expands accounts downward through ParentId links,
 * and GetUpperAccountIdList expands them upward through a database function. GetDomainByAccountId
 * then uses the upward list to find the nearest login domain for each returned account.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Model.Partial;
using BraveRel.Redis;

namespace BraveRel.DAL
{
    /// <summary>
    /// Data access for the system database; it keeps no fields, so an instance can be shared and
    /// each method stands alone.
    /// </summary>
    public class AccountDal
    {
        /// <summary>
        /// Each read of this property constructs a new BaseDal for the system database, so nothing
        /// is cached and two calls in one method use two separate BaseDal instances.
        /// </summary>
        private BaseDal NewBaseDal
        {
            get { return new BaseDal("WelleLixDB_Sys"); }
        }

        /// <summary>
        /// Runs caller-built SQL text as is; the caller owns the whole statement, including any
        /// filtering and quoting.
        /// </summary>
        public DataSet Query(string sql)
        {
            return this.NewBaseDal.Query(sql);
        }
        /// <summary>
        /// Passes caller-built SQL to BaseDal and returns the count that BaseDal reports for it.
        /// </summary>
        public int ExecuteSql(string sql)
        {
            return this.NewBaseDal.ExecuteSql(sql);
        }
        /// <summary>
        /// 获取制造商对应的所有SQLSERVER数据库
        /// </summary>
        /// <returns></returns>
        public DataTable GetDBList()
        {
            // Reads every tenant database row with no filter; Tables[0] is read directly, so this
            // assumes Query returns a DataSet holding at least one table.
            string sql = "select * from  sys_dbManager";
            return this.NewBaseDal.Query(sql).Tables[0];
        }


        /// <summary>
        /// 获取制造商对应的所有SQLSERVER数据库
        /// </summary>
        /// <returns></returns>
        public DataTable GetDBList(string where)
        {
            // The inner join keeps only database rows whose MID matches an existing manufacturer
            // id. The where text is appended right after the join, so the caller must supply its
            // own WHERE keyword, for example " where m.Id = '...'".
            string sql = @"  select s.* from   WelleLixDB_Sys.[dbo].sys_dbManager  s inner join ManufacturersData m on m.id = s.MID  ";
            if (!string.IsNullOrEmpty(where))
            {
                sql += where;
            }
            return this.NewBaseDal.Query(sql).Tables[0];
        }

        public string GetERPServiceUrl(Guid ManufacturersId)
        {
            // Only setting rows with IsEnabel true are considered, and the manufacturer Guid is
            // written into the text in its default hyphenated form.
            string sql = string.Format("select ServiceUrl from  ButtJointDataSetting where ManufacturersId='{0}' and IsEnabel='true'", ManufacturersId);

            object strResult = this.NewBaseDal.GetSingle(sql);
            // A null from GetSingle means no enabled setting row, and it is turned into an empty
            // string so callers can test the result with string.IsNullOrEmpty.
            if (strResult == null)
            {
                return string.Empty;
            }
            else return strResult.ToString();
        }
        public int GetAccountCount(Guid ManufacturersId)
        {
            return 0;
        }

        public string GetWxSmallVerType(Guid ManufacturersId)
        {
            // Reads the raw PowerNos text from the enabled Power row of the manufacturer; callers
            // receive the unsplit string.
            string sql = string.Format("select PowerNos from Power where ManufacturersId='{0}' and IsEnable='true'", ManufacturersId);

            object strResult = this.NewBaseDal.GetSingle(sql);
            if (strResult == null)
            {
                return string.Empty;
            }
            else return strResult.ToString();
        }


        #region 以下是UDen_Sys


        /// <summary>
        /// 管理员登录（此方适只适用于BraveRel_Acount库下的后台账号体系）
        /// </summary>
        public bool LoginSys(string account, string password)
        {
            // Checks the back-office sys_user table: the row is found by usercode in SQL, and the
            // password is then compared in C#.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM [sys_user] WHERE  usercode=@account");

            SqlParameter[] parameters ={
                                          new SqlParameter("@account", SqlDbType.NVarChar),
                                          new SqlParameter("@password",SqlDbType.NVarChar)
                                      };
            parameters[0].Value = account;
            parameters[1].Value = password;

            DataSet ds = this.NewBaseDal.Query(strSql.ToString(), parameters);

            // An unknown usercode and a wrong password both end as false, so the caller cannot
            // tell them apart; when several rows share a usercode, only the first is examined.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Both sides are trimmed before an ordinal, case-sensitive compare, so " abc "
                // matches a stored "abc" but "ABC" does not.
                if (password.Trim() == ds.Tables[0].Rows[0]["PassWord"].ToString().Trim())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 登录（oee）
        /// </summary>
        public LoginData LoginIn(string account, string password)
        {
            // Account and password must both match in SQL and IsBan must be 0. The LEFT JOIN keeps
            // accounts whose manufacturer has no tenant database row; their ConnectionString comes
            // back as NULL and GetModel turns it into an empty string.
            LoginData lgm = null;
            StringBuilder sql = new StringBuilder();
            sql.Append(@"SELECT [AccountManager].*,[sys_dbManager].ConnectionString FROM [AccountManager] LEFT JOIN [sys_dbManager] on ManufacturersId=MID 
                        WHERE IsBan=0 AND [account]=@account AND [password]=@password");
            SqlParameter[] parameters ={
                                          new SqlParameter("@account", SqlDbType.NVarChar),
                                          new SqlParameter("@password",SqlDbType.NVarChar)
                                      };
            parameters[0].Value = account;
            parameters[1].Value = password;
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // GetModel maps only the first row, so when several accounts share the same
                // account and password, one arbitrary match is returned.
                lgm = GetModel(ds.Tables[0]);
            }
            return lgm;
        }

        /// <summary>
        /// 账号信息（含数据库名）
        /// </summary>
        public LoginData GetManufacturerInfo(Guid mid)
        {
            // The Guid is compared with AccountManager.Id, not with ManufacturersId, so callers
            // must pass an account id despite the parameter name. Banned accounts return null.
            LoginData lgm = null;
            StringBuilder sql = new StringBuilder();
            // DbName is selected here instead of ConnectionString, so GetModel fills DBName and
            // leaves ConnectionString unset for this lookup.
            sql.Append(@"SELECT [AccountManager].*,[sys_dbManager].DbName FROM [AccountManager] LEFT JOIN [sys_dbManager] on ManufacturersId=MID 
                        WHERE IsBan=0 AND [AccountManager].[Id]=@Id ");
            SqlParameter[] parameters ={
                                new SqlParameter("@Id", SqlDbType.UniqueIdentifier)
                                      };
            parameters[0].Value = mid;
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                lgm = GetModel(ds.Tables[0]);
            }
            return lgm;
        }
        /// <summary>
        /// 登录
        /// </summary>
        public LoginData LoginIn(string accountorphone, string account, string password)
        {
            // The returned row must match accountorphone by phone or account name and must also
            // carry exactly the given account name. The password check sits in an EXISTS over any
            // row reached by accountorphone, so the password only has to belong to one account
            // under that phone or name, not necessarily to the returned row.
            LoginData lgm = null;
            StringBuilder sql = new StringBuilder();
            sql.Append(@"SELECT [AccountManager].*,[sys_dbManager].ConnectionString FROM [AccountManager] LEFT JOIN [sys_dbManager] on ManufacturersId=MID 
                        WHERE IsBan=0 AND ([Phone]=@accountorphone or [account]=@accountorphone)  
                              AND [account]=@account
                              and exists(SELECT Id FROM [AccountManager] 
                              where([Phone] = @accountorphone or [account] = @accountorphone) and Password = @password)");
            SqlParameter[] parameters ={
                                          new SqlParameter("@accountorphone", SqlDbType.NVarChar),
                                          new SqlParameter("@account",SqlDbType.NVarChar),
                                          new SqlParameter("@password",SqlDbType.NVarChar)
                                      };
            parameters[0].Value = accountorphone;
            parameters[1].Value = account;
            parameters[2].Value = password;
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                lgm = GetModel(ds.Tables[0]);
            }
            return lgm;
        }

        /// <summary>
        /// Returns every non-banned account with a non-empty name whose account name or phone
        /// equals accountorphone, narrowed by optional filters. Each result gets ManufacturersName,
        /// database fields and a resolved LoginDomain.
        /// </summary>
        public IList<LoginData> LoginInAccountList(string accountorphone, string password, Tuple<Guid, bool, List<Guid>> moremanuidtuple, int accountType = 0, string accountId = "", bool? isManagerAccount = null)
        {
            IList<LoginData> loginlistnew = new List<LoginData>();
            // A blank or whitespace-only accountorphone returns an empty list without querying, so
            // a blank value never matches the phone column.
            if (string.IsNullOrEmpty(accountorphone.Trim()))
            {
                return loginlistnew;
            }

            List<SqlParameter> parameters = new List<SqlParameter>();
            StringBuilder sql = new StringBuilder();
            // ManufacturersName takes the manufacturer's Description when it is non-empty and
            // falls back to its name when Description is empty or NULL.
            sql.Append(@"select (CASE WHEN (ManufacturersData.Description = ''  OR ManufacturersData.Description IS NULL) 
                                                         THEN ManufacturersData.name ELSE ManufacturersData.Description END) as ManufacturersName
                                                   ,ManufacturersData.loginDomain,sys_dbManager.DBName,sys_dbManager.ConnectionString, AccountManager.* 
                              from AccountManager
                              left join ManufacturersData on AccountManager.ManufacturersId = ManufacturersData.id 
                              left join sys_dbManager on  AccountManager.ManufacturersId = sys_dbManager.MID
                              WHERE AccountManager.IsBan=0 AND AccountManager.[account] <> '' AND AccountManager.[account] is not null 
                              AND (AccountManager.[account]=@accountorphone or AccountManager.[Phone]=@accountorphone)");
            parameters.Add(new SqlParameter("@accountorphone", SqlDbType.NVarChar) { Value = accountorphone });
            // A null password means no password filter, so the list is built from the account or
            // phone alone; an empty string still filters and only matches an empty stored
            // password.
            if (password != null)
            {
                sql.Append(" AND AccountManager.[password]=@password");
                parameters.Add(new SqlParameter("@password", SqlDbType.NVarChar) { Value = password });
            }
            // With isManagerAccount true, types 1 and 3 always pass, while types 4 and 2 pass only
            // when IsMultiLevel is 1; the placeholders are filled in the order 1, 3, 4, 2.
            if (isManagerAccount != null && (bool)isManagerAccount)
            {
                sql.Append(string.Format(" AND (AccountManager.[type] in({0},{1}) or (AccountManager.[type] in({2},{3}) and AccountManager.[IsMultiLevel]=1))",
                    1, 3, 4, 2));
            }

            // With Item2 true the id list in Item3 is used, otherwise the single id in Item1.
            // GetMidAndId splits these ids into manufacturer ids (Item1) and all other non-empty
            // ids (Item2), which are treated as account ids.
            if (moremanuidtuple != null)
            {
                var manuitem = moremanuidtuple.Item2 ? this.GetMidAndId(moremanuidtuple.Item3) : this.GetMidAndId(new List<Guid> { moremanuidtuple.Item1 });
                if (manuitem != null)
                {
                    var wherestr = "";
                    // Manufacturer ids admit every account of those manufacturers; this clause is
                    // later ORed with the account clause.
                    if (manuitem.Item1 != null && manuitem.Item1.Count > 0)
                    {
                        var manuidstr = "'" + string.Join("','", manuitem.Item1) + "'";
                        wherestr = " AccountManager.[ManufacturersId] in(" + manuidstr + ") ";
                    }
                    // Account ids first pass through SpecialCustomer, which removes one fixed id,
                    // and the rest are expanded by LowerAccountIdList_Manu into themselves plus
                    // all their descendants. If SpecialCustomer leaves nothing, no account clause
                    // is added.
                    if (manuitem.Item2 != null && manuitem.Item2.Count > 0)
                    {
                        IList<Guid> lowerids = new List<Guid>();
                        var tlist = SpecialCustomer(manuitem.Item2);
                        if (tlist.Count > 0)
                        {
                            lowerids = this.LowerAccountIdList_Manu(tlist);
                        }
                        if (lowerids != null && lowerids.Count > 0)
                        {
                            // " or " is inserted only when a manufacturer clause already exists,
                            // so the group reads "mfr in (...) or Id in (...)" or just "Id in
                            // (...)".
                            wherestr += !string.IsNullOrEmpty(wherestr) ? " or " : "";
                            var lowerstr = "'" + string.Join("','", lowerids) + "'";
                            wherestr += " AccountManager.[Id] in(" + lowerstr + ") ";
                        }

                        // In single-id mode, the ancestors of the given account are excluded.
                        // haveCur false keeps the account itself out of this exclusion list, so it
                        // can still appear. The condition is added as its own AND, ahead of the OR
                        // group.
                        if (!moremanuidtuple.Item2)
                        {
                            IList<Guid> upperids = this.GetUpperAccountIdList(manuitem.Item2, false);
                            if (upperids != null && upperids.Count > 0)
                            {
                                var upperstr = "'" + string.Join("','", upperids) + "'";
                                sql = sql.Append(" AND AccountManager.[Id] not in(" + upperstr + ") ");
                            }
                        }
                    }
                    // The OR group is wrapped in parentheses so it ANDs with everything before it.
                    // Example: Item2 false, Item1 = account X with ancestor P and child C gives
                    // "... AND Id not in('P') AND ( Id in('X','C') )". If both lists are empty, no
                    // scope restriction is added.
                    if (!string.IsNullOrEmpty(wherestr))
                    {
                        sql.Append(string.Format(" AND ({0})", wherestr));
                    }
                }
            }
            // The accountId text is normalized through TransGuid before it is quoted into the
            // statement, pinning the list to one account.
            if (!string.IsNullOrWhiteSpace(accountId))
            {
                sql.Append(string.Format(" AND AccountManager.Id='{0}'", accountId.TransGuid()));
            }
            // accountType works as an exclusion: any non-zero value removes accounts of that type,
            // and 0 disables the filter.
            if (accountType != 0)
            {
                sql.Append(string.Format(" AND AccountManager.Type <> {0} ", accountType));
            }
            // Only the phone and password values travel as parameters; the scope ids are already
            // written into the SQL text as quoted Guid literals.
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters.ToArray());
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Each row's LoginDomain is then replaced by the domain resolved up the account
                // tree, which costs several extra queries per returned account.
                loginlistnew = DataTableHelper.DataTableToList<LoginData>(ds.Tables[0]);
                foreach (var item in loginlistnew)
                {
                    item.LoginDomain = this.GetDomainByAccountId(item.Id);
                }
            }
            return loginlistnew;
        }

        /// <summary>
        /// Lists accounts that share the phone of the account accountId, scoped and filtered by the
        /// flags. If that account has no phone, the subquery yields NULL, the equality never holds,
        /// and the list is empty.
        /// </summary>
        public IList<LoginData> PhoneRelationAccountList(Tuple<Guid, bool, List<Guid>> moremanuidtuple, Guid accountId, bool isContainOwn, bool isContainCustomer, bool isContainAgency, bool isContainStaff, bool isContainManufacturers)
        {
            IList<LoginData> loginlistnew = new List<LoginData>();

            StringBuilder sql = new StringBuilder();
            sql.Append(string.Format(@"select (CASE WHEN (ManufacturersData.Description = ''  OR ManufacturersData.Description IS NULL) 
                                                         THEN ManufacturersData.name ELSE ManufacturersData.Description END) as ManufacturersName
                                                   ,ManufacturersData.loginDomain, sys_dbManager.DBName,sys_dbManager.ConnectionString,AccountManager.* 
                                            from AccountManager
                                            left join ManufacturersData on AccountManager.ManufacturersId = ManufacturersData.id 
                                            left join sys_dbManager on  AccountManager.ManufacturersId = sys_dbManager.MID
                                            WHERE AccountManager.IsBan=0 AND AccountManager.[account] <> '' AND AccountManager.[account] is not null 
                                            AND  AccountManager.[Phone] =
                                                (select top 1 Phone from AccountManager where Id='{0}' and Phone<> '' and Phone is not null) ",
                                            accountId
                                        ));
            // Same scope building as LoginInAccountList, except that account ids are expanded by
            // LowerAccountIdList_Manu without passing through SpecialCustomer first.
            if (moremanuidtuple != null)
            {
                var manuitem = moremanuidtuple.Item2 ? this.GetMidAndId(moremanuidtuple.Item3) : this.GetMidAndId(new List<Guid> { moremanuidtuple.Item1 });
                if (manuitem != null)
                {
                    var wherestr = "";
                    if (manuitem.Item1 != null && manuitem.Item1.Count > 0)
                    {
                        var manuidstr = "'" + string.Join("','", manuitem.Item1) + "'";
                        wherestr = " AccountManager.[ManufacturersId] in(" + manuidstr + ") ";
                    }
                    if (manuitem.Item2 != null && manuitem.Item2.Count > 0)
                    {
                        IList<Guid> lowerids = this.LowerAccountIdList_Manu(manuitem.Item2);
                        if (lowerids != null && lowerids.Count > 0)
                        {
                            wherestr += !string.IsNullOrEmpty(wherestr) ? " or " : "";
                            var lowerstr = "'" + string.Join("','", lowerids) + "'";
                            wherestr += " AccountManager.[Id] in(" + lowerstr + ") ";
                        }
                        if (!moremanuidtuple.Item2)
                        {
                            IList<Guid> upperids = this.GetUpperAccountIdList(manuitem.Item2, false);
                            if (upperids != null && upperids.Count > 0)
                            {
                                var upperstr = "'" + string.Join("','", upperids) + "'";
                                sql = sql.Append(" AND AccountManager.[Id] not in(" + upperstr + ") ");
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(wherestr))
                    {
                        sql.Append(string.Format(" AND ({0})", wherestr));
                    }
                }
            }

            // isContainOwn false removes the starting account itself; when it is true, the account
            // is kept and flagged at the end.
            if (!isContainOwn)
            {
                sql.Append(string.Format(" AND AccountManager.Id <> '{0}'", accountId));
            }
            // The OR form drops only rows that are both Customer type and single-level
            // (IsMultiLevel 0); Customer rows with IsMultiLevel 1 survive this filter.
            if (!isContainCustomer)
            {
                sql.Append(string.Format(" AND (AccountManager.Type<>{0} or AccountManager.IsMultiLevel<>{1})", (int)AccountType.Customer, 0));
            }
            // Mirrors the previous filter: it drops Customer-type rows with IsMultiLevel 1, so
            // turning off both flags removes all Customer rows whatever their level.
            if (!isContainAgency)
            {
                sql.Append(string.Format(" AND (AccountManager.Type<>{0} or AccountManager.IsMultiLevel<>{1})", (int)AccountType.Customer, 1));
            }
            if (!isContainStaff)
            {
                sql.Append(string.Format(" AND AccountManager.Type <> {0}", (int)AccountType.Staff));
            }
            if (!isContainManufacturers)
            {
                sql.Append(string.Format(" AND AccountManager.Type <> {0}", (int)AccountType.Manufactur));
            }
            // Runs without parameters because every value, including accountId, is already
            // formatted into the text.
            DataSet ds = this.NewBaseDal.Query(sql.ToString());
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                loginlistnew = DataTableHelper.DataTableToList<LoginData>(ds.Tables[0]);
                foreach (var item in loginlistnew)
                {
                    item.LoginDomain = this.GetDomainByAccountId(item.Id);
                }
            }
            // The starting account is flagged with isCurAccount only when it was allowed into the
            // list; a missing match leaves every flag unset.
            if (isContainOwn && loginlistnew != null && loginlistnew.Count > 0)
            {
                var curAccount = loginlistnew.Where(l => l.Id == accountId).FirstOrDefault();
                if (curAccount != null && curAccount.Id != Guid.Empty)
                {
                    curAccount.isCurAccount = true;
                }
            }
            return loginlistnew;
        }

        /// <summary>
        /// Counterpart of PhoneRelationAccountList that only tests whether any matching account
        /// exists. Account ids pass through SpecialCustomer first, and accounts named with the
        /// "-Share" suffix are excluded; any exception is logged and reported as false.
        /// </summary>
        public bool CheckPhoneRelationAccountList(Tuple<Guid, bool, List<Guid>> moremanuidtuple, Guid accountId, bool isContainOwn, bool isContainCustomer, bool isContainAgency, bool isContainStaff, bool isContainManufacturers)
        {
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(string.Format(@"select count(1) 
                                            from AccountManager
                                            WHERE AccountManager.IsBan=0 AND AccountManager.[account] <> '' AND AccountManager.[account] is not null 
                                            AND  AccountManager.[Phone] =
                                                (select top 1 Phone from AccountManager where Id='{0}'  and Phone<> '' and Phone is not null)",
                                            accountId
                                        ));
                if (moremanuidtuple != null)
                {
                    var manuitem = moremanuidtuple.Item2 ? this.GetMidAndId(moremanuidtuple.Item3) : this.GetMidAndId(new List<Guid> { moremanuidtuple.Item1 });
                    if (manuitem != null)
                    {
                        var wherestr = "";
                        if (manuitem.Item1 != null && manuitem.Item1.Count > 0)
                        {
                            var manuidstr = "'" + string.Join("','", manuitem.Item1) + "'";
                            wherestr = " AccountManager.[ManufacturersId] in(" + manuidstr + ") ";
                        }
                        if (manuitem.Item2 != null && manuitem.Item2.Count > 0)
                        {
                            IList<Guid> lowerids = new List<Guid>();
                            var tlist = SpecialCustomer(manuitem.Item2);
                            if (tlist.Count > 0)
                            {
                                lowerids = this.LowerAccountIdList_Manu(tlist);
                            }
                            if (lowerids != null && lowerids.Count > 0)
                            {
                                wherestr += !string.IsNullOrEmpty(wherestr) ? " or " : "";
                                var lowerstr = "'" + string.Join("','", lowerids) + "'";
                                wherestr += " AccountManager.[Id] in(" + lowerstr + ") ";
                            }

                            if (!moremanuidtuple.Item2)
                            {
                                IList<Guid> upperids = this.GetUpperAccountIdList(manuitem.Item2, false);
                                if (upperids != null && upperids.Count > 0)
                                {
                                    var upperstr = "'" + string.Join("','", upperids) + "'";
                                    sql = sql.Append(" AND AccountManager.[Id] not in(" + upperstr + ") ");
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(wherestr))
                        {
                            sql.Append(string.Format(" AND ({0})", wherestr));
                        }
                    }
                }

                if (!isContainOwn)
                {
                    sql.Append(string.Format(" AND AccountManager.Id <> '{0}'", accountId));
                }
                if (!isContainCustomer)
                {
                    sql.Append(string.Format(" AND (AccountManager.Type<>{0} or AccountManager.IsMultiLevel<>{1})", (int)AccountType.Customer, 0));
                }
                if (!isContainAgency)
                {
                    sql.Append(string.Format(" AND (AccountManager.Type<>{0} or AccountManager.IsMultiLevel<>{1})", (int)AccountType.Customer, 1));
                }
                if (!isContainStaff)
                {
                    sql.Append(string.Format(" AND AccountManager.Type <> {0}", (int)AccountType.Staff));
                }
                if (!isContainManufacturers)
                {
                    sql.Append(string.Format(" AND AccountManager.Type <> {0}", (int)AccountType.Manufactur));
                }
                // LIKE '%-Share' matches account names ending in "-Share", so shared accounts
                // never count toward the answer.
                sql.Append(" AND Account Not Like '%-Share'");
                // The count statement goes to BaseDal.Exists, whose boolean becomes the method's
                // answer.
                return this.NewBaseDal.Exists(sql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the account named by account only when both accounts exist, the current one has
        /// a non-empty phone, and the two phones are equal; otherwise it returns null.
        /// </summary>
        public LoginData RelationAccount(Guid accountId, string account)
        {
            var currentAccount = GetAccountInfo(accountId);

            var relationAccount = GetAccountInfo(account);
            // The empty-phone test comes first so two accounts that both lack a phone are never
            // treated as related.
            if (currentAccount == null || relationAccount == null || string.IsNullOrEmpty(currentAccount.Phone) || currentAccount.Phone != relationAccount.Phone)
            {
                return null;
            }
            return relationAccount;
        }



        public bool isTransformAccount(Tuple<Guid, bool, List<Guid>> moremanuidtuple, Guid accountId, bool isContainOwn, bool isContainCustomer, bool isContainAgency, bool isContainStaff, bool isContainManufacturers)
        {
            // Thin alias that forwards every argument unchanged to CheckPhoneRelationAccountList.
            return CheckPhoneRelationAccountList(moremanuidtuple, accountId, isContainOwn, isContainCustomer, isContainAgency, isContainStaff, isContainManufacturers);
        }

        public List<LoginData> accountCk(string account)
        {
            // Returns one LoginData per AccountManager row whose account equals the given text
            // exactly, with the SQL and the match count passed to ExceptionHandler as messages.
            List<LoginData> lgmlist = new List<LoginData>();
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM [AccountManager] WHERE [account]=@account");
            SqlParameter[] parameters ={
                                          new SqlParameter("@account", SqlDbType.NVarChar)
                                      };
            parameters[0].Value = account;
            ExceptionHandler.HandleException("查询的账号执行SQL：" + sql.ToString() + ", 参数：" + account);
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                ExceptionHandler.HandleException("查询的账号相同结果数：" + ds.Tables[0].Rows.Count);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables[0].Rows[i];
                    // Clone copies only the schema, and ImportRow adds this single row, so
                    // GetModel, which reads only Rows[0], maps each row in turn instead of the
                    // first row repeatedly.
                    DataTable dt = ds.Tables[0].Clone();
                    dt.ImportRow(dr);
                    lgmlist.Add(GetModel(dt));
                }
            }
            return lgmlist;
        }

        public List<LoginData> accountCkList(string account)
        {
            List<LoginData> lgmlist = new List<LoginData>();
            StringBuilder sql = new StringBuilder();
            // Substring search: a null account becomes "", which turns the pattern into '%%' and
            // matches every account with a non-null name.
            sql.Append("SELECT * FROM [AccountManager] WHERE [account] like '%' + @account + '%'");
            SqlParameter[] parameters ={
                                          new SqlParameter("@account", SqlDbType.NVarChar)
                                      };
            parameters[0].Value = account ?? "";
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables[0].Rows[i];
                    DataTable dt = ds.Tables[0].Clone();
                    dt.ImportRow(dr);
                    lgmlist.Add(GetModel(dt));
                }
            }
            return lgmlist;
        }
        /// <summary>
        /// 获取客户端软件更新配置
        /// EnableState 启用状态，为False时，获取全部，True只获上启用的
        /// </summary>
        public DataTable GetAppUpdateConfig(Guid ManufacturersId, bool EnableState = true, bool isGetVerify = false)
        {
            try
            {
                string sql = string.Empty;
                // Case table: EnableState true with isGetVerify false gives enabled rows only;
                // EnableState false with isGetVerify false gives all rows; isGetVerify true gives
                // enabled rows plus IsVerify, whatever EnableState says. isnull(EnableState,0)=1
                // treats a NULL state as disabled.
                sql = string.Format(@" SELECT  [ManufacturesId]  ,[UpdateAniord]  ,[Updateios] ,[DownAniordUrl] ,[PackageName] ,[DowniosUrl] ,[VersionAniord] ,[VersionIOS] as Versionios  ,[Remark], [IsForcedUpdate], IsHiddenScanCodeIOS FROM [dbo].[AppUpdateConfig] where ManufacturesId='{0}' and isnull(EnableState,0)=1 ", ManufacturersId);
                if (!EnableState)
                {
                    sql = string.Format(@" SELECT  [ManufacturesId]  ,[UpdateAniord]  ,[Updateios] ,[DownAniordUrl] ,[PackageName] ,[DowniosUrl] ,[VersionAniord] ,[VersionIOS] as Versionios  ,[Remark], [IsForcedUpdate], IsHiddenScanCodeIOS FROM [dbo].[AppUpdateConfig] where ManufacturesId='{0}'  ", ManufacturersId);

                }

                if (isGetVerify)
                {
                    sql = string.Format(@" SELECT  [ManufacturesId]  ,[UpdateAniord]  ,[Updateios] ,[DownAniordUrl] ,[PackageName] ,[DowniosUrl] ,[VersionAniord] ,[VersionIOS] as Versionios ,isNull(IsVerify,0) as IsVerify  ,[Remark], [IsForcedUpdate],IsHiddenScanCodeIOS FROM [dbo].[AppUpdateConfig] where ManufacturesId='{0}' and isnull(EnableState,0)=1 ", ManufacturersId);

                }
                DataSet ds = this.NewBaseDal.Query(sql.ToString());
                // An empty result gives null rather than an empty table, and an exception is
                // logged and also yields null.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// 获取客户端软件更新配置
        /// </summary>
        public DataTable GetAppUpdateConfig(Guid ManufacturersId)
        {
            try
            {
                string sql = string.Empty;
                // Returns every column of the enabled rows, or null when there are none or the
                // query fails.
                sql = string.Format(@" SELECT * FROM [dbo].[AppUpdateConfig] where ManufacturesId='{0}' and isnull(EnableState,0)=1 ", ManufacturersId);
                DataSet ds = this.NewBaseDal.Query(sql.ToString());
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }

        public AppUpdateConfig GetAppUpdateConfig(Guid ManufacturersId, string fieldNames)
        {
            try
            {
                // An empty fieldNames means every column; otherwise the text is used as the select
                // list, so it must name existing columns, for example "PackageName,VersionAniord".
                if (string.IsNullOrEmpty(fieldNames))
                {
                    fieldNames = "*";
                }
                // No EnableState filter is applied here, so disabled settings are returned too,
                // and only the first row is mapped.
                string sql = string.Format(@"SELECT {0} FROM [AppUpdateConfig] WHERE ManufacturesId='{1}'", fieldNames, ManufacturersId);
                DataSet ds = this.NewBaseDal.Query(sql);
                AppUpdateConfig model = null;
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    model = DataTableHelper.DataRowToModel<AppUpdateConfig>(ds.Tables[0].Rows[0]);
                }
                return model;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }
        public ManuImgOriginal GetImgOriginal(Guid ManufacturersId)
        {
            try
            {
                // Maps the first ManuImgOriginal row whose Mid equals the manufacturer id; no row
                // or an exception gives null.
                string sql = string.Format(@"SELECT * FROM [ManuImgOriginal] WHERE Mid='{0}'", ManufacturersId);
                DataSet ds = this.NewBaseDal.Query(sql);
                ManuImgOriginal o = null;
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    o = DataTableHelper.DataRowToModel<ManuImgOriginal>(ds.Tables[0].Rows[0]);
                }
                return o;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// Resolves a tenant database name in two steps: Appkey to ManufacturesId in YopConfig,
        /// then ManufacturesId to DBName through GetDbName(Guid).
        /// </summary>
        public string GetYopDbName(string Appkey)
        {
            string dbname = string.Empty;
            try
            {
                string sql = "SELECT ManufacturesId FROM YopConfig WHERE Appkey=@Appkey";
                SqlParameter[] parameters ={
                                       new SqlParameter("@Appkey",SqlDbType.NVarChar,500)};
                parameters[0].Value = Appkey;
                DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
                // An empty ManufacturesId stops the lookup before Guid.Parse; a malformed value
                // makes Parse throw, which is logged, and the result stays empty.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["ManufacturesId"].ToString() != "")
                {
                    dbname = GetDbName(Guid.Parse(ds.Tables[0].Rows[0]["ManufacturesId"].ToString()));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return dbname;
        }

        /// <summary>
        /// 开放平台账号体系表，是否存在指定条件数据
        /// </summary>
        /// <param name="where">条件（不包括where）</param>
        /// <returns></returns>
        public bool ExistsFromView(string where)
        {
            // The where text is appended after WHERE; with no where, the count covers the whole
            // AccountManager table.
            string sql = "SELECT COUNT(1) FROM [AccountManager]";
            if (!string.IsNullOrEmpty(where))
            {
                sql += string.Format(" WHERE {0}", where);
            }
            return this.NewBaseDal.Exists(sql.ToString());
        }

        /// <summary>
        /// 获取AccountManager表列表
        /// </summary>
        public List<AccountManager> GetAccountManager(string strWhere)
        {
            // Maps matching rows by hand; unlike GetAccountManager_IdParentId, it returns null
            // rather than an empty list when nothing matches.
            StringBuilder sql = new StringBuilder();
            sql.Append("select * ");
            sql.Append("  from AccountManager ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                sql.Append(string.Format(" where {0} ", strWhere));
            }
            List<AccountManager> models_new = new List<AccountManager>();
            AccountManager model = null;
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), null);
            // Tables[0] is read without checking Tables.Count, so this relies on Query returning
            // at least one table.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    model = new AccountManager();

                    if (dr["ID"].ToString() != "")
                    {
                        model.ID = Guid.Parse(dr["ID"].ToString());
                    }
                    if (dr["MaxLevel"].ToString() != "")
                    {
                        model.MaxLevel = int.Parse(dr["MaxLevel"].ToString());
                    }
                    if (dr["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dr["ManufacturersId"].ToString());
                    }
                    model.Account = dr["Account"].ToString();
                    model.Password = dr["Password"].ToString();
                    if (dr["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dr["Type"].ToString());
                    }
                    if (dr["IsBan"].ToString() != "")
                    {
                        // Bit columns come back as bool, whose text is "True" or "False", so the
                        // lower-case compare catches them, and "1" covers integer storage; any
                        // other text means false and an empty value keeps the model default.
                        if ((dr["IsBan"].ToString() == "1") || (dr["IsBan"].ToString().ToLower() == "true"))
                        {
                            model.IsBan = true;
                        }
                        else
                        {
                            model.IsBan = false;
                        }
                    }
                    if (dr["ParentId"].ToString() != "")
                    {
                        model.ParentId = Guid.Parse(dr["ParentId"].ToString());
                    }
                    if (dr["IsMultiLevel"].ToString() != "")
                    {
                        if ((dr["IsMultiLevel"].ToString() == "1") || (dr["IsMultiLevel"].ToString().ToLower() == "true"))
                        {
                            model.IsMultiLevel = true;
                        }
                        else
                        {
                            model.IsMultiLevel = false;
                        }
                    }
                    if (dr["MaxAccountCount"].ToString() != "")
                    {
                        model.MaxAccountCount = int.Parse(dr["MaxAccountCount"].ToString());
                    }
                    if (dr["MaxMultiAccountCount"].ToString() != "")
                    {
                        model.MaxMultiAccountCount = int.Parse(dr["MaxMultiAccountCount"].ToString());
                    }
                    // A DataRow indexer gives DBNull rather than null for a NULL column, and
                    // DBNull's text is empty, so a NULL phone also ends up as "".
                    model.Phone = dr["Phone"] == null ? "" : dr["Phone"].ToString();
                    models_new.Add(model);
                }
                return models_new;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Matches account and password exactly in SQL as VarChar(50) values and returns the first
        /// matching row mapped by hand, or null when none match or an error is logged.
        /// </summary>
        public AccountManager GetAccountManager(string account, string password)
        {
            AccountManager model = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append("  from AccountManager ");
                strSql.Append(" where Account = @Account and Password = @Password");
                SqlParameter[] parameters = {
					new SqlParameter("@Account", SqlDbType.VarChar,50),
					new SqlParameter("@Password", SqlDbType.VarChar,50)			};
                parameters[0].Value = account;
                parameters[1].Value = password;

                DataSet ds = this.NewBaseDal.Query(strSql.ToString(), parameters);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        model = new AccountManager();

                        if (dr["ID"].ToString() != "")
                        {
                            model.ID = Guid.Parse(dr["ID"].ToString());
                        }
                        if (dr["MaxLevel"].ToString() != "")
                        {
                            model.MaxLevel = int.Parse(dr["MaxLevel"].ToString());
                        }
                        if (dr["ManufacturersId"].ToString() != "")
                        {
                            model.ManufacturersId = Guid.Parse(dr["ManufacturersId"].ToString());
                        }
                        model.Account = dr["Account"].ToString();
                        model.Password = dr["Password"].ToString();
                        if (dr["Type"].ToString() != "")
                        {
                            model.Type = int.Parse(dr["Type"].ToString());
                        }
                        if (dr["IsBan"].ToString() != "")
                        {
                            if ((dr["IsBan"].ToString() == "1") || (dr["IsBan"].ToString().ToLower() == "true"))
                            {
                                model.IsBan = true;
                            }
                            else
                            {
                                model.IsBan = false;
                            }
                        }
                        if (dr["ParentId"].ToString() != "")
                        {
                            model.ParentId = Guid.Parse(dr["ParentId"].ToString());
                        }
                        if (dr["IsMultiLevel"].ToString() != "")
                        {
                            if ((dr["IsMultiLevel"].ToString() == "1") || (dr["IsMultiLevel"].ToString().ToLower() == "true"))
                            {
                                model.IsMultiLevel = true;
                            }
                            else
                            {
                                model.IsMultiLevel = false;
                            }
                        }
                        if (dr["MaxAccountCount"].ToString() != "")
                        {
                            model.MaxAccountCount = int.Parse(dr["MaxAccountCount"].ToString());
                        }
                        if (dr["MaxMultiAccountCount"].ToString() != "")
                        {
                            model.MaxMultiAccountCount = int.Parse(dr["MaxMultiAccountCount"].ToString());
                        }
                        model.Phone = dr["Phone"] == null ? "" : dr["Phone"].ToString();

                        // The return sits inside the loop, so only the first row is mapped and
                        // later rows are ignored.
                        return model;

                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// 获取AccountManager表列表
        /// </summary>
        public List<AccountManager> GetAccountManager_IdParentId(string strWhere)
        {
            // Loads only Id and ParentId, which is all the hierarchy walk in
            // LowerAccountIdList_Manu needs.
            StringBuilder sql = new StringBuilder();
            sql.Append("select Id,ParentId ");
            sql.Append("  from AccountManager ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                sql.Append(string.Format(" where {0} ", strWhere));
            }
            else
            {
                // A missing filter returns an empty list without querying, so a blank where can
                // never pull every account.
                return new List<AccountManager>();
            }
            List<AccountManager> models_new = new List<AccountManager>();
            AccountManager model = null;
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), null);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    model = new AccountManager();

                    if (dr["ID"].ToString() != "")
                    {
                        model.ID = Guid.Parse(dr["ID"].ToString());
                    }

                    if (dr["ParentId"].ToString() != "")
                    {
                        model.ParentId = Guid.Parse(dr["ParentId"].ToString());
                    }

                    models_new.Add(model);
                }
                return models_new;
            }
            else
            {
                //返回空列表，这样前台调用的时候判断可以少写一个count > 0，多写一个null
                return new List<AccountManager>();
            }
        }

        /// <summary>
        /// (维护)更新一条数据
        /// </summary>
        public bool AccountManagerUpdate(AccountManager model)
        {
            // Same update without a transaction; the null tran sends the statement through
            // ExecuteSql.
            return AccountManagerUpdate(model, null);
        }

        /// <summary>
        /// (维护)更新一条数据
        /// </summary>
        public bool AccountManagerUpdate(AccountManager model, SqlTransaction tran)
        {
            // Overwrites every listed column from the model for the row with that ID, so fields
            // left at default on the model overwrite stored values. Phone is not in the SET list,
            // so it keeps its stored value.
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.Append("update AccountManager set ");
                sql.Append(" ID = @ID , ");
                sql.Append(" MaxLevel = @MaxLevel , ");
                sql.Append(" ManufacturersId = @ManufacturersId , ");
                sql.Append(" Account = @Account , ");
                sql.Append(" Password = @Password , ");
                sql.Append(" Type = @Type , ");
                sql.Append(" IsBan = @IsBan , ");
                sql.Append(" ParentId = @ParentId , ");
                sql.Append(" IsMultiLevel = @IsMultiLevel , ");
                sql.Append(" MaxAccountCount = @MaxAccountCount,  ");
                sql.Append(" MaxMultiAccountCount = @MaxMultiAccountCount  ");
                sql.Append(" where ");
                sql.Append(" ID = @ID  ");
                SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@MaxLevel", SqlDbType.Int,4),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Account", SqlDbType.VarChar,50),
					new SqlParameter("@Password", SqlDbType.VarChar,50),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@IsBan", SqlDbType.Bit,1),
					new SqlParameter("@ParentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsMultiLevel", SqlDbType.Bit,1),
					new SqlParameter("@MaxAccountCount", SqlDbType.Int,4),
					new SqlParameter("@MaxMultiAccountCount", SqlDbType.Int,4)};
                parameters[0].Value = model.ID;
                parameters[1].Value = model.MaxLevel;
                parameters[2].Value = model.ManufacturersId;
                parameters[3].Value = model.Account;
                parameters[4].Value = model.Password;
                parameters[5].Value = model.Type;
                parameters[6].Value = model.IsBan;
                parameters[7].Value = model.ParentId;
                parameters[8].Value = model.IsMultiLevel;
                parameters[9].Value = model.MaxAccountCount;
                parameters[10].Value = model.MaxMultiAccountCount;
                // With no transaction the plain ExecuteSql path runs, otherwise ExecuteSqlTran on
                // the given transaction; true means at least one row changed, and false means the
                // ID matched nothing.
                if ((tran == null ? this.NewBaseDal.ExecuteSql(sql.ToString(), parameters) : this.NewBaseDal.ExecuteSqlTran(tran, sql.ToString(), parameters)) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// Both fragments are placed into the statement verbatim, for example "IsBan=1" and
        /// "Id='...'"; true means at least one row was updated.
        /// </summary>
        public bool UpdateCustomerAccount(string updateStr, string whereStr)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder = sqlBuilder.AppendFormat("UPDATE [AccountManager] SET {0} WHERE {1}", updateStr, whereStr);
            if (this.NewBaseDal.ExecuteSql(sqlBuilder.ToString()) > 0)
            {
                return true;
            }
            return false;
        }

        public Model.WeixPlayConfig GetWxCofigPara(Guid ManufacturersId)
        {
            StringBuilder sql = new StringBuilder();
            // Only rows with Iseffective=1 are read. Although more columns are selected, only
            // AppId, MCHID, Wkey and Appsecret from the first row are copied to the model.
            sql.Append(@"SELECT [WeixPayConfigId],[ManufacturersId],[AppId],[MCHID],[Wkey],[Appsecret],[SSLCERT_PATH],[SSLCERT_PASSWORD] 
                        ,[CreateDate],[Creater],[Iseffective]  FROM [dbo].[WeixPlayConfig] where Iseffective=1 and [ManufacturersId]=@ManufacturersId");
            SqlParameter[] parameters ={
                                          new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier)
                                      };
            parameters[0].Value = ManufacturersId;
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                Model.WeixPlayConfig model = new Model.WeixPlayConfig();
                model.AppId = ds.Tables[0].Rows[0]["AppId"].ToString();
                model.MCHID = ds.Tables[0].Rows[0]["MCHID"].ToString();
                model.Wkey = ds.Tables[0].Rows[0]["Wkey"].ToString();
                model.Appsecret = ds.Tables[0].Rows[0]["Appsecret"].ToString();
                return model;
            }
            return null;
        }

        /// <summary>
        /// 账号详情
        /// </summary>
        public LoginData GetAccountInfo(Guid id)
        {
            // SELECT * carries no ConnectionString or DbName column, so GetModel leaves those two
            // fields unset for this lookup; an unknown id gives null.
            LoginData lgm = null;
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM [AccountManager] WHERE [id]=@id");
            SqlParameter[] parameters ={
                                          new SqlParameter("@id",SqlDbType.UniqueIdentifier)
                                      };
            parameters[0].Value = id;
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                lgm = GetModel(ds.Tables[0]);
            }
            return lgm;
        }

        public LoginData GetAccountInfo(string account)
        {
            // Looks up an account by exact name and returns the mapping of the first matching row,
            // or null when no row matches.
            List<LoginData> lgmlist = new List<LoginData>();
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM [AccountManager] WHERE [account]=@account");
            SqlParameter[] parameters ={
                                          new SqlParameter("@account",SqlDbType.NVarChar)
                                      };
            parameters[0].Value = account;
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    lgmlist.Add(GetModel(ds.Tables[0]));
                }
            }
            if (lgmlist == null || lgmlist.Count <= 0) return null;
            else return lgmlist[0];
        }
        /// <summary>
        /// model赋值
        /// </summary>
        private LoginData GetModel(DataTable dt)
        {
            LoginData lgm = new LoginData();
            // DataTable column lookup falls back to a case-insensitive match, which is why "id",
            // "Id" and "parentId" all find the same columns.
            if (dt.Rows[0]["id"].ToString() != "")
            {
                lgm.Id = Guid.Parse(dt.Rows[0]["Id"].ToString());
            }
            if (dt.Rows[0]["manufacturersId"].ToString() != "")
            {
                lgm.ManufacturersId = Guid.Parse(dt.Rows[0]["ManufacturersId"].ToString());
            }
            if (dt.Rows[0]["Account"].ToString() != "")
            {
                lgm.Account = dt.Rows[0]["Account"].ToString();
            }
            if (dt.Rows[0]["Password"].ToString() != "")
            {
                lgm.Password = dt.Rows[0]["Password"].ToString();
            }
            if (dt.Rows[0]["Type"].ToString() != "")
            {
                lgm.Type = int.Parse(dt.Rows[0]["Type"].ToString());
            }
            if (dt.Rows[0]["isBan"].ToString() != "")
            {
                // bool.Parse accepts the "True"/"False" text of a bit column; this line depends on
                // isBan arriving as a boolean value.
                lgm.IsBan = bool.Parse(dt.Rows[0]["isBan"].ToString());
            }
            if (dt.Rows[0]["isMultiLevel"].ToString() != "")
            {
                if ((dt.Rows[0]["isMultiLevel"].ToString() == "1") || (dt.Rows[0]["isMultiLevel"].ToString().ToLower() == "true"))
                {
                    lgm.IsMultiLevel = true;
                }
                else
                {
                    lgm.IsMultiLevel = false;
                }
            }
            if (dt.Rows[0]["parentId"].ToString() != "")
            {
                lgm.ParentId = Guid.Parse(dt.Rows[0]["parentId"].ToString());
            }
            if (dt.Rows[0]["maxAccountCount"].ToString() != "")
            {
                lgm.MaxAccountCount = int.Parse(dt.Rows[0]["maxAccountCount"].ToString());
            }
            if (dt.Rows[0]["maxLevel"].ToString() != "")
            {
                lgm.MaxLevel = int.Parse(dt.Rows[0]["maxLevel"].ToString());
            }
            if (dt.Rows[0]["Phone"].ToString() != "")
            {
                lgm.Phone = dt.Rows[0]["Phone"].ToString();
            }
            // ConnectionString and DbName are read only when the query selected them, so the same
            // mapper serves plain SELECT * lookups and the joined login queries.
            if(dt.Columns.Contains("ConnectionString"))
            {
                lgm.ConnectionString = dt.Rows[0]["ConnectionString"].ToString();
            }
            if(dt.Columns.Contains("DbName"))
            {
                lgm.DBName = dt.Rows[0]["DbName"].ToString();
            }
            return lgm;
        }
        #endregion
        /// <summary>
        /// 维护端系统消息
        /// </summary>
        public List<Model.Notice_Sys> GetManuSysList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            if (!string.IsNullOrEmpty(strWhere))
            {
                // The fragment is prefixed with "  and ", so callers pass a bare condition such as
                // "Type=1" and the procedure appends it after its own conditions.
                strWhere = "  and " + strWhere;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                orderBy = "  Order by " + orderBy;
            }
            try
            {
                // The out parameter must be assigned on every path; both the procedure call and
                // the catch set it again.
                Counts = 0;
                SqlParameter[] parameters ={
                    new SqlParameter("@tblName", SqlDbType.VarChar, 2000),
                    new SqlParameter("@fldName", SqlDbType.VarChar, 200),
                    new SqlParameter("@strWhere", SqlDbType.VarChar, 1000000),
                    new SqlParameter("@OrderByFld", SqlDbType.VarChar, 500),
                    new SqlParameter("@pageSize", SqlDbType.VarChar, 50),
                    new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                    new SqlParameter("@Counts", SqlDbType.Int)
                            };
                parameters[0].Value = "Notice_Sys";
                parameters[1].Value = "*";
                parameters[2].Value = strWhere;
                parameters[3].Value = orderBy;
                // Page size and index travel as VarChar parameters, so the integers are sent as
                // their text.
                parameters[4].Value = pageSize;
                parameters[5].Value = pageIndex;
                // @Counts is an output parameter, and RunProcedure hands its value back through
                // its out argument.
                parameters[6].Direction = ParameterDirection.Output;
                DataSet ds = this.NewBaseDal.RunProcedure("Proc_GetRecordByPage", parameters, "ds", out Counts);
                return DataTableToList(ds.Tables[0]);
            }
            catch (System.Exception)
            {
                // Any failure is hidden from callers: they receive a zero count and an empty list.
                Counts = 0;
                return new List<Model.Notice_Sys>();
            }
        }
        public List<Model.Notice_Sys> GetManuSysList(string strWhere, string orderBy)
        {
            // Unpaged version: the where and order text are appended verbatim, each only when it
            // is non-empty.
            string sql = "select * from [Notice_Sys]";
            if (!string.IsNullOrEmpty(strWhere))
            {
                sql += string.Format(" where {0}", strWhere);
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                sql += string.Format(" order by {0}", orderBy);
            }
            DataSet ds = this.NewBaseDal.Query(sql);
            return DataTableToList(ds.Tables[0]);
        }

        public IList<Model.Notice_Sys> GetManuSysSimpleList(string strWhere, string orderBy)
        {
            // Only Id and Title are selected, so the rows go through DataTableHelper;
            // DataTableToList indexes Content and other columns, and indexing a missing column
            // throws.
            string sql = "select Id,Title from [Notice_Sys]";
            if (!string.IsNullOrEmpty(strWhere))
            {
                sql += string.Format(" where {0}", strWhere);
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                sql += string.Format(" order by {0}", orderBy);
            }
            DataSet ds = this.NewBaseDal.Query(sql);
            return DataTableHelper.DataTableToList<Model.Notice_Sys>(ds.Tables[0]);
        }

        public Model.Notice_Sys GetManuSysItem(Guid id, int type)
        {
            // Matches one notice only when it is released and of the given type; a mismatch gives
            // null.
            string sql = string.Format("select * from [Notice_Sys] where Id='{0}' and Release=1 and Type={1}", id, type);
            DataSet ds = this.NewBaseDal.Query(sql);
            var n = DataTableToList(ds.Tables[0]);
            if (n.Count() > 0)
            {
                return n[0];
            }
            return null;
        }

        public Model.Notice_Sys GetManuSysItem(Guid id)
        {
            // Unlike the typed overload, this lookup ignores Release and Type, so unreleased
            // notices are returned too.
            string sql = string.Format("select * from [Notice_Sys] where Id='{0}'", id);
            DataSet ds = this.NewBaseDal.Query(sql);
            var n = DataTableToList(ds.Tables[0]);
            if (n.Count() > 0)
            {
                return n[0];
            }
            return null;
        }

        public Model.Notice_Sys GetTopManuSysItem(int type, string readIds, bool isManu, int top = 1, bool isRead = true, bool isPopup = false)
        {
            // Forwards to GetTopManuSysItemList; note that the list method takes top before
            // isManu, the reverse of this method's order.
            var nlist = GetTopManuSysItemList(type, readIds, top, isManu, isRead, isPopup);
            if (nlist != null && nlist.Count() > 0)
            {
                return nlist[0];
            }
            return null;
        }

        public List<Model.Notice_Sys> GetTopManuSysItemList(int type, string readIds, int top, bool isManu, bool isRead = true, bool isPopup = false)
        {
            try
            {
                // Takes the newest released notices of one type, at most top rows; isPopup
                // replaces the base statement with one that also requires IsPopup=1.
                string sql = string.Format("select top({0}) * from [Notice_Sys] where Type={1} and Release=1 ", top, type);
                if (isPopup)
                {
                    sql = string.Format("select top({0}) * from [Notice_Sys] where Type={1} and Release=1 and IsPopup=1", top, type);
                }
                if (isRead && !string.IsNullOrEmpty(readIds))
                {
                    // Read ids are cleaned before use: quotes are stripped, the text is split on
                    // commas, each entry is trimmed and converted, and entries that convert to
                    // Guid.Empty are dropped. Example: "'G1', 'G2'" becomes [G1, G2], which yields
                    // " AND [Id] not in ('G1','G2')".
                    var readIdList = readIds.Replace("'", "").Split(',')
                        .Select(r => r.Trim().TransGuid())
                        .Where(g => g != Guid.Empty)
                        .ToList();
                    if (readIdList.Count > 0)
                    {
                        sql += string.Format(" AND [Id] not in ('{0}')", string.Join("','", readIdList));
                    }
                }
                // Callers that are not manufacturers never see notices flagged IsOnlyManu.
                if (!isManu)
                {
                    sql += " and IsOnlyManu=0 ";
                }
                sql += " order by [CreateTime] desc";
                DataSet ds = this.NewBaseDal.Query(sql);
                var n = DataTableToList(ds.Tables[0]);
                // No match and a failed query both return null rather than an empty list, so
                // callers must check for null.
                if (n.Count() > 0)
                {
                    return n;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        public List<Model.Notice_Sys> DataTableToList(DataTable dt)
        {
            List<Model.Notice_Sys> modelList = new List<Model.Notice_Sys>();
            if (dt == null)
            {
                return new List<Model.Notice_Sys>();
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.Notice_Sys model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Model.Notice_Sys();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    model.Title = dt.Rows[n]["Title"].ToString();
                    model.Content = dt.Rows[n]["Content"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The datetime goes through its text form, so the value is rebuilt from
                        // current-culture text and any part finer than seconds is lost.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Release takes the same "1" or "true" rule as the account flags, and an
                        // empty value leaves the model default.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        public int GetManuSysNoticeCount(int type)
        {
            // Counts popup notices of one type regardless of Release, so unreleased popups are
            // included in the number.
            string sql = string.Format("SELECT COUNT(0) FROM [Notice_Sys] WHERE [Type]={0} and IsPopup=1", type);
            return Transform.TransInt32(this.NewBaseDal.GetSingle(sql).ToString());
        }

        /// <summary>
        /// 系统公告附件
        /// </summary>
        public List<Model.AttachmentOtherData> GetSysAttachmentList(string strWhere)
        {
            string sql = "select * from AttachmentData";
            if (!string.IsNullOrEmpty(strWhere))
            {
                sql += string.Format(" where {0}", strWhere);
            }
            // Attachments always come back sorted by OrderIndex, after any caller filter.
            sql += " order by [OrderIndex]";
            DataSet ds = this.NewBaseDal.Query(sql);
            return AtttachmentDataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// Maps attachment rows by hand: Id and Size as long, Category as int, ItemId as Guid, each
        /// skipped when empty; a null table gives an empty list.
        /// </summary>
        public List<Model.AttachmentOtherData> AtttachmentDataTableToList(DataTable dt)
        {
            List<Model.AttachmentOtherData> modelList = new List<Model.AttachmentOtherData>();
            if (dt == null)
            {
                return new List<Model.AttachmentOtherData>();
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.AttachmentOtherData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Model.AttachmentOtherData();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    model.SaveName = dt.Rows[n]["SaveName"].ToString();
                    model.OldName = dt.Rows[n]["OldName"].ToString();
                    if (dt.Rows[n]["Size"].ToString() != "")
                    {
                        model.Size = long.Parse(dt.Rows[n]["Size"].ToString());
                    }
                    if (dt.Rows[n]["Category"].ToString() != "")
                    {
                        model.Category = int.Parse(dt.Rows[n]["Category"].ToString());
                    }
                    if (dt.Rows[n]["ItemId"].ToString() != "")
                    {
                        model.ItemId = Guid.Parse(dt.Rows[n]["ItemId"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }


        /// <summary>
        /// Reads WXSmallShopInfoConfig rows using the caller's raw condition, or all rows when it
        /// is empty.
        /// </summary>
        public IList<WXSmallShopInfoConfig> GetWXSmallShopInfoConfigList(string strWhere)
        {
            string sql = "select * from WXSmallShopInfoConfig";
            if (!string.IsNullOrEmpty(strWhere))
            {
                sql += string.Format(" where {0}", strWhere);
            }
            DataSet ds = this.NewBaseDal.Query(sql);
            return DataTableHelper.DataTableToList<WXSmallShopInfoConfig>(ds.Tables[0]);
        }
        public IList<WXSmallShopInfoConfig> GetWXSmallShopInfoConfigListByAppId(string appId)
        {
            if (!string.IsNullOrEmpty(appId))
            {
                // Single quotes in appId are doubled so the value stays inside its string literal;
                // an empty or null appId returns null instead of listing every config.
                return GetWXSmallShopInfoConfigList("AppId = '" + appId.Replace("'", "''") + "'");
            }
            return null;
        }

        /// <summary>
        /// 缓存数据
        /// </summary>
        /// <returns></returns>
        public bool AddCacheData(CacheData model)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into CacheData(");
                strSql.Append("Id,CacheContent,CreateTime");
                strSql.Append(") values (");
                strSql.Append("@Id,@CacheContent,@CreateTime");
                strSql.Append(") ");
                // The caller supplies the BigInt Id, so Id values must be unique across inserts;
                // the content is sent as NText.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CacheContent", SqlDbType.NText),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.CacheContent;
                parameters[2].Value = model.CreateTime;
                if (this.NewBaseDal.ExecuteSql(strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        public CacheData GetCacheData(long id)
        {
            string sql = "select * from CacheData";
            // The long id is formatted straight into the filter, and the first matching row is
            // returned, or null.
            sql += string.Format(" where Id={0}", id);
            IList<CacheData> list = DataTableHelper.DataTableToList<CacheData>(this.NewBaseDal.Query(sql).Tables[0]);
            if (list != null && list.Count > 0) return list[0];
            else return null;
        }

        public CacheData GetCacheDataContent(string content)
        {
            string sql = "select * from CacheData";
            sql += " where CacheContent=@CacheContent";
            SqlParameter[] parameters ={
                                       new SqlParameter("@CacheContent",SqlDbType.NVarChar)};
            // A null content is looked up as an empty string; the first exact match is returned.
            parameters[0].Value = content ?? "";
            IList<CacheData> list = DataTableHelper.DataTableToList<CacheData>(this.NewBaseDal.Query(sql, parameters).Tables[0]);
            if (list != null && list.Count > 0) return list[0];
            else return null;
        }

        public bool DeleteCacheData(long id)
        {
            // Deletes by id; true means a row was removed, and false means the id was not found.
            string sql = string.Format(" delete CacheData WHERE Id={0}", id);
            if (this.NewBaseDal.ExecuteSql(sql) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool UpdateManufacturersData(string updateStr, string whereStr)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            // Both fragments are used verbatim; true means at least one manufacturer row changed.
            sqlBuilder = sqlBuilder.AppendFormat("UPDATE [ManufacturersData] SET {0} WHERE {1}", updateStr, whereStr);
            if (this.NewBaseDal.ExecuteSql(sqlBuilder.ToString()) > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 修改制造商，目前只部分新后台使用
        /// </summary>
        public bool UpdateManufacturersData(Manufacturers model)
        {
            // Updates only the six contact fields of one manufacturer; every other column keeps
            // its value, and any exception is swallowed without logging and reported as false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update [ManufacturersData] set ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" DepartmentId = @DepartmentId , ");
                strSql.Append(" Position = @Position , ");
                strSql.Append(" Phone = @Phone , ");
                strSql.Append(" Email = @Email , ");
                strSql.Append(" Qq = @Qq");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@DepartmentId", SqlDbType.BigInt,8),
					new SqlParameter("@Position", SqlDbType.NVarChar,50),
					new SqlParameter("@Phone", SqlDbType.NVarChar,50),
					new SqlParameter("@Email", SqlDbType.NVarChar,100),
					new SqlParameter("@Qq", SqlDbType.NVarChar,50),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
                parameters[0].Value = model.Name;
                parameters[1].Value = model.DepartmentId;
                parameters[2].Value = model.Position;
                parameters[3].Value = model.Phone;
                parameters[4].Value = model.Email;
                parameters[5].Value = model.QQ;
                parameters[6].Value = model.Id;
                if (this.NewBaseDal.ExecuteSql(strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 修改制造商，目前只部分新后台使用
        /// </summary>
        public bool UpdatePassworManufacturersData(Guid id, string newPassword)
        {
            // Only released manufacturers (Release=1) can have their password changed; an
            // unreleased or unknown id gives false.
            string sql = "UPDATE [manufacturersData] SET [Password]=@password WHERE [Id]=@id AND [Release]=1";
            SqlParameter[] parameters ={  
                                            new SqlParameter("@password",SqlDbType.NVarChar),
                                            new SqlParameter("@id",SqlDbType.UniqueIdentifier)
                                      };
            parameters[0].Value = newPassword;
            parameters[1].Value = id;
            if (this.NewBaseDal.ExecuteSql(sql, parameters) > 0)
            {
                return true;
            }
            return false;
        }

        public bool ExistsManufacturersData(Guid id)
        {
            // Builds an Id condition and reuses the general existence check, which does not look
            // at Release.
            return ExistsManufacturersData(string.Format("[Id]='{0}'", id));
        }

        /// <summary>
        /// 制造商
        /// </summary>
        public bool ExistsManufacturersData(string where)
        {
            StringBuilder strSql = new StringBuilder();
            // With an empty where, the count covers every manufacturer row.
            strSql.Append("SELECT COUNT(0) FROM [manufacturersData]");
            if (!string.IsNullOrEmpty(where))
            {
                strSql.Append(string.Format(" WHERE {0}", where));
            }
            return this.NewBaseDal.Exists(strSql.ToString());
        }

        /// <summary>
        /// Splits ids into two lists: Item1 holds the ids that exist in manufacturersData, and
        /// Item2 holds every other non-empty id, kept in input order. Example: [M, A, Guid.Empty]
        /// with M a manufacturer gives ([M], [A]); Guid.Empty is dropped, and a duplicated A
        /// appears twice.
        /// </summary>
        public Tuple<List<Guid>, List<Guid>> GetMidAndId(List<Guid> idList)
        {
            var wherestr = "'" + string.Join("','", idList) + "'";
            // GetManufacturersList returns null when nothing matches, so it is replaced by an
            // empty list before the membership test.
            var list = this.GetManufacturersList("Id in(" + wherestr + ")") ?? new List<Manufacturers>();
            var list1 = new List<Guid>();
            foreach (var id in idList)
            {
                if (id != Guid.Empty && list.Where(m => m.Id == id).Count() == 0)
                {
                    list1.Add(id);
                }
            }
            return new Tuple<List<Guid>, List<Guid>>(list.Select(m => m.Id).ToList(), list1);
        }

        /// <summary>
        /// Loads one released manufacturer (Release=1) with contract and QYB fields; an unreleased
        /// or unknown id gives null.
        /// </summary>
        public Manufacturers GetManufacturers(Guid Id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Id, Account, Name, DepartmentId, Position, Phone, Email, Qq,isMultiLevel,maxLevel,levelNum,maxAccountCount,maxMultiAccountCount,account,password,maxAgencyCount,maxSupplierCount,maxMultiSKUProCount,contractBeginTime,contractEndTime,CompanyDescription,FunctionType,QYBBeginTime,QYBEndTime,QYBUploadSKUCount,QYBDistributeSKUCount,IsLoginDomain ");
            strSql.Append("  from [manufacturersData] ");
            strSql.Append(" where Id=@Id AND [Release]=1");

            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
            parameters[0].Value = Id;

            Manufacturers model = new Manufacturers();
            DataSet ds = this.NewBaseDal.Query(strSql.ToString(), parameters);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                {
                    model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                }
                model.Account = ds.Tables[0].Rows[0]["Account"].ToString();
                model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                if (ds.Tables[0].Rows[0]["DepartmentId"].ToString() != "")
                {
                    model.DepartmentId = long.Parse(ds.Tables[0].Rows[0]["DepartmentId"].ToString());
                }
                model.Position = ds.Tables[0].Rows[0]["Position"].ToString();
                model.Phone = ds.Tables[0].Rows[0]["Phone"].ToString();
                model.Email = ds.Tables[0].Rows[0]["Email"].ToString();
                model.QQ = ds.Tables[0].Rows[0]["Qq"].ToString();

                // isMultiLevel becomes true only for "1" or "true", so NULL and any other value
                // count as single-level.
                if ((ds.Tables[0].Rows[0]["isMultiLevel"].ToString() == "1") || (ds.Tables[0].Rows[0]["isMultiLevel"].ToString().ToLower() == "true"))
                {
                    model.IsMultiLevel = true;
                }
                else
                {
                    model.IsMultiLevel = false;
                }

                if (ds.Tables[0].Rows[0]["maxLevel"].ToString() != "")
                {
                    model.MaxLevel = int.Parse(ds.Tables[0].Rows[0]["maxLevel"].ToString());
                }
                if (ds.Tables[0].Rows[0]["levelNum"].ToString() != "")
                {
                    model.LevelNum = int.Parse(ds.Tables[0].Rows[0]["levelNum"].ToString());
                }
                if (ds.Tables[0].Rows[0]["maxAccountCount"].ToString() != "")
                {
                    model.MaxAccountCount = int.Parse(ds.Tables[0].Rows[0]["maxAccountCount"].ToString());
                }

                if (ds.Tables[0].Columns.Contains("maxMultiAccountCount"))
                {
                    // The count and time fields go through the TransInt32, TransDateTime and
                    // TransBool helpers instead of Parse, so their conversion rules govern empty
                    // or odd values.
                    model.MaxMultiAccountCount = ds.Tables[0].Rows[0]["maxMultiAccountCount"].ToString().TransInt32();
                }
                if (ds.Tables[0].Rows[0]["account"].ToString() != "")
                {
                    model.Account = ds.Tables[0].Rows[0]["account"].ToString();
                }
                if (ds.Tables[0].Rows[0]["password"].ToString() != "")
                {
                    model.Password = ds.Tables[0].Rows[0]["password"].ToString();
                }
                if (ds.Tables[0].Columns.Contains("MaxAgencyCount"))
                {
                    model.MaxAgencyCount = ds.Tables[0].Rows[0]["MaxAgencyCount"].ToString().TransInt32();
                }
                if (ds.Tables[0].Columns.Contains("maxMultiSKUProCount"))
                {
                    model.MaxMultiSKUProCount = ds.Tables[0].Rows[0]["maxMultiSKUProCount"].ToString().TransInt32();
                }
                if (ds.Tables[0].Columns.Contains("MaxSupplierCount"))
                {
                    model.MaxSupplierCount = ds.Tables[0].Rows[0]["MaxSupplierCount"].ToString().TransInt32();
                }

                if (ds.Tables[0].Columns.Contains("contractBeginTime"))
                {
                    model.ContractBeginTime = ds.Tables[0].Rows[0]["contractBeginTime"].ToString();
                }
                if (ds.Tables[0].Columns.Contains("contractEndTime"))
                {
                    model.ContractEndTime = ds.Tables[0].Rows[0]["contractEndTime"].ToString();
                }

                if (ds.Tables[0].Columns.Contains("CompanyDescription"))
                {
                    model.CompanyDescription = ds.Tables[0].Rows[0]["CompanyDescription"].ToString();
                }

                if (ds.Tables[0].Columns.Contains("FunctionType"))
                {
                    model.FunctionType = ds.Tables[0].Rows[0]["FunctionType"].ToString().TransInt32();
                }

                if (ds.Tables[0].Columns.Contains("QYBBeginTime"))
                {
                    model.QYBBeginTime = ds.Tables[0].Rows[0]["QYBBeginTime"].ToString().TransDateTime();
                }
                if (ds.Tables[0].Columns.Contains("QYBEndTime"))
                {
                    model.QYBEndTime = ds.Tables[0].Rows[0]["QYBEndTime"].ToString().TransDateTime();
                }
                if (ds.Tables[0].Columns.Contains("QYBUploadSKUCount"))
                {
                    model.QYBUploadSKUCount = ds.Tables[0].Rows[0]["QYBUploadSKUCount"].ToString().TransInt32();
                }
                if (ds.Tables[0].Columns.Contains("QYBDistributeSKUCount"))
                {
                    model.QYBDistributeSKUCount = ds.Tables[0].Rows[0]["QYBDistributeSKUCount"].ToString().TransInt32();
                }

                if (ds.Tables[0].Columns.Contains("IsLoginDomain"))
                {
                    model.IsLoginDomain = ds.Tables[0].Rows[0]["IsLoginDomain"].ToString().TransBool();
                }
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取制造商
        /// </summary>
        public List<Manufacturers> GetManufacturersList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike GetManufacturers, this query applies no Release filter, so unreleased
            // manufacturers are listed too.
            strSql.Append("select Id, Account, Name, DepartmentId, Position, Phone, Email, Qq,isMultiLevel,maxLevel,levelNum,maxAccountCount,maxMultiAccountCount,account,password ");
            strSql.Append("  from [manufacturersData] ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.AppendFormat(" WHERE {0}  ", strWhere);
            }
            List<Manufacturers> models_new = new List<Manufacturers>();
            Manufacturers model = null;
            DataSet ds = this.NewBaseDal.Query(strSql.ToString(), null);
            // No rows gives null rather than an empty list, which is why GetMidAndId substitutes
            // an empty list.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    model = new Manufacturers();

                    if (dr["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dr["Id"].ToString());
                    }
                    model.Account = dr["Account"].ToString();
                    model.Name = dr["Name"].ToString();
                    if (dr["DepartmentId"].ToString() != "")
                    {
                        model.DepartmentId = long.Parse(dr["DepartmentId"].ToString());
                    }
                    model.Position = dr["Position"].ToString();
                    model.Phone = dr["Phone"].ToString();
                    model.Email = dr["Email"].ToString();
                    model.QQ = dr["Qq"].ToString();

                    // Same multi-level rule as GetManufacturers: only "1" or "true" count as
                    // multi-level.
                    if ((dr["isMultiLevel"].ToString() == "1") || (dr["isMultiLevel"].ToString().ToLower() == "true"))
                    {
                        model.IsMultiLevel = true;
                    }
                    else
                    {
                        model.IsMultiLevel = false;
                    }

                    if (dr["maxLevel"].ToString() != "")
                    {
                        model.MaxLevel = int.Parse(dr["maxLevel"].ToString());
                    }
                    if (dr["levelNum"].ToString() != "")
                    {
                        model.LevelNum = int.Parse(dr["levelNum"].ToString());
                    }
                    if (dr["maxAccountCount"].ToString() != "")
                    {
                        model.MaxAccountCount = int.Parse(dr["maxAccountCount"].ToString());
                    }
                    if (dr["maxMultiAccountCount"].ToString() != "")
                    {
                        model.MaxMultiAccountCount = int.Parse(dr["maxMultiAccountCount"].ToString());
                    }
                    if (dr["account"].ToString() != "")
                    {
                        model.Account = dr["account"].ToString();
                    }
                    if (dr["password"].ToString() != "")
                    {
                        model.Password = dr["password"].ToString();
                    }
                    models_new.Add(model);
                }
                return models_new;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 制造商账号管理
        /// </summary>
        public bool AddAccountManager(AccountManager model, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into AccountManager(");
                // Inserts all twelve columns from the model; the caller must set ID, since nothing
                // here generates it.
                strSql.Append("ID,MaxLevel,Phone,ManufacturersId,Account,Password,Type,IsBan,ParentId,IsMultiLevel,MaxAccountCount,MaxMultiAccountCount");
                strSql.Append(") values (");
                strSql.Append("@ID,@MaxLevel,@Phone,@ManufacturersId,@Account,@Password,@Type,@IsBan,@ParentId,@IsMultiLevel,@MaxAccountCount,@MaxMultiAccountCount");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@MaxLevel", SqlDbType.Int,4),
					new SqlParameter("@Phone", SqlDbType.NVarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Account", SqlDbType.VarChar,50),
					new SqlParameter("@Password", SqlDbType.VarChar,50),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@IsBan", SqlDbType.Bit,1),
					new SqlParameter("@ParentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsMultiLevel", SqlDbType.Bit,1),
					new SqlParameter("@MaxAccountCount", SqlDbType.Int,4),
                    new SqlParameter("@MaxMultiAccountCount", SqlDbType.Int,4)};
                parameters[0].Value = model.ID;
                parameters[1].Value = model.MaxLevel;
                parameters[2].Value = model.Phone;
                parameters[3].Value = model.ManufacturersId;
                parameters[4].Value = model.Account;
                parameters[5].Value = model.Password;
                parameters[6].Value = model.Type;
                parameters[7].Value = model.IsBan;
                parameters[8].Value = model.ParentId;
                parameters[9].Value = model.IsMultiLevel;
                parameters[10].Value = model.MaxAccountCount;
                parameters[11].Value = model.MaxMultiAccountCount;

                // The optional transaction is passed straight to ExecuteSqlTran; true means the
                // row was inserted.
                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 制造商账号管理
        /// </summary>
        public bool UpdateAccountManager(AccountManager model, SqlTransaction tran = null)
        {
            try
            {
                // Like AccountManagerUpdate, but Phone is also written and the statement always
                // goes through ExecuteSqlTran with the optional transaction.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update AccountManager set ");
                strSql.Append(" ID = @ID , ");
                strSql.Append(" MaxLevel = @MaxLevel , ");
                strSql.Append(" Phone = @Phone , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" Account = @Account , ");
                strSql.Append(" Password = @Password , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" IsBan = @IsBan , ");
                strSql.Append(" ParentId = @ParentId , ");
                strSql.Append(" IsMultiLevel = @IsMultiLevel , ");
                strSql.Append(" MaxAccountCount = @MaxAccountCount , ");
                strSql.Append(" MaxMultiAccountCount = @MaxMultiAccountCount  ");
                strSql.Append(" where ");
                strSql.Append(" ID = @ID ");
                SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@MaxLevel", SqlDbType.Int,4),
					new SqlParameter("@Phone", SqlDbType.NVarChar,50),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Account", SqlDbType.VarChar,50),
					new SqlParameter("@Password", SqlDbType.VarChar,50),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@IsBan", SqlDbType.Bit,1),
					new SqlParameter("@ParentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsMultiLevel", SqlDbType.Bit,1),
					new SqlParameter("@MaxAccountCount", SqlDbType.Int,4),
                    new SqlParameter("@MaxMultiAccountCount", SqlDbType.Int,4)};
                parameters[0].Value = model.ID;
                parameters[1].Value = model.MaxLevel;
                parameters[2].Value = model.Phone;
                parameters[3].Value = model.ManufacturersId;
                parameters[4].Value = model.Account;
                parameters[5].Value = model.Password;
                parameters[6].Value = model.Type;
                parameters[7].Value = model.IsBan;
                parameters[8].Value = model.ParentId;
                parameters[9].Value = model.IsMultiLevel;
                parameters[10].Value = model.MaxAccountCount;
                parameters[11].Value = model.MaxMultiAccountCount;

                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        public bool UpdateAccountManager(string setAttSql, string where, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Both fragments are used verbatim, for example "IsBan=1" and "ParentId='...'";
                // true means at least one row was updated.
                strSql.AppendFormat("UPDATE AccountManager  SET {0} WHERE {1}", setAttSql, where);

                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 制造商账号管理
        /// </summary>
        public bool DeleteAccountManager(Guid ID, SqlTransaction tran = null)
        {
            try
            {
                // Deletes the single account with this ID; false means it did not exist or an
                // error was logged.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from AccountManager ");
                strSql.Append(" where ID=@ID ");
                SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = ID;
                if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 制造商账号管理
        /// </summary>
        public bool DeleteAccountManagerByWhere(string where, SqlTransaction tran = null)
        {
            try
            {
                // An empty filter returns false without running anything, so this method cannot
                // clear the whole table.
                if (!string.IsNullOrEmpty(where))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("delete from AccountManager ");
                    strSql.Append(string.Format(" where {0} ", where));

                    if (this.NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 账号信息
        /// </summary>
        public AccountManager GetAccountManager(Guid id)
        {
            AccountManager list = null;
            StringBuilder sql = new StringBuilder();
            // Maps the first row through DataTableHelper instead of by hand; an unknown id gives
            // null. LowerAccountIdList_Manu calls this once per starting id.
            sql.Append("SELECT * FROM [AccountManager] WHERE [id]=@id");

            SqlParameter[] parameters ={
                                          new SqlParameter("@id",SqlDbType.UniqueIdentifier)
                                      };
            parameters[0].Value = id;
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                list = DataTableHelper.DataRowToModel<AccountManager>(ds.Tables[0].Rows[0]);
            }
            return list;
        }

        /// <summary>
        /// 账号信息
        /// </summary>
        public AccountManager GetAccountManager(Guid id, string fieldNames)
        {
            // An empty fieldNames means all columns; the field text goes straight into the select
            // list.
            if (string.IsNullOrEmpty(fieldNames))
            {
                fieldNames = "*";
            }
            string sql = "SELECT " + fieldNames + " FROM [AccountManager] WHERE [id]=@id";

            SqlParameter[] parameters ={
                                          new SqlParameter("@id",SqlDbType.UniqueIdentifier)
                                      };
            parameters[0].Value = id;
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
            AccountManager o = null;
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                o = DataTableHelper.DataRowToModel<AccountManager>(ds.Tables[0].Rows[0]);
            }
            return o;
        }

        public IList<AccountManager> AccountManagerList(string where)
        {
            // An empty where returns an empty list without querying, and a query with no rows maps
            // to an empty list too.
            IList<AccountManager> list = new List<AccountManager>();
            if (!string.IsNullOrEmpty(where))
            {
                string sql = string.Format("SELECT * FROM [AccountManager] WHERE {0}", where);

                DataSet ds = this.NewBaseDal.Query(sql.ToString(), null);
                if (ds != null && ds.Tables.Count > 0)
                {
                    list = DataTableHelper.DataTableToList<AccountManager>(ds.Tables[0]);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取所有上级账号
        /// </summary>
        public string GetUpperAccountIds(Guid accountId)
        {
            // Asks the database function fun_GetUpperAccountId for the ancestor ids as one string
            // of quoted, comma-separated Guids.
            string sql = string.Format("select [dbo].[fun_GetUpperAccountId]('{0}')", accountId);
            object n = this.NewBaseDal.GetSingle(sql);
            if (n == null)
            {
                return "";
            }
            else
            {
                var ns = n.ToString();
                // The account's own quoted id is appended when the function did not include it.
                // Example: "'P1','P2'" for account A becomes "'P1','P2','A'".
                if (!ns.Contains(string.Format("'{0}'", accountId)))
                {
                    ns += string.Format(",'{0}'", accountId);
                }
                return ns;
            }
        }

        /// <summary>
        /// Joins the per-account strings with commas, skipping Guid.Empty entries; accounts that
        /// share ancestors repeat them in the result.
        /// </summary>
        public string GetUpperAccountIds(List<Guid> accountIdList)
        {
            if (accountIdList != null && accountIdList.Count > 0)
            {
                string idsstr = "";
                foreach (var accountId in accountIdList)
                {
                    if (accountId != Guid.Empty)
                    {
                        idsstr = idsstr + (string.IsNullOrEmpty(idsstr) ? "" : ",") + GetUpperAccountIds(accountId);
                    }
                }
                return idsstr;
            }
            return "";
        }

        /// <summary>
        /// 获取所有上级账号列表
        /// </summary>
        public IList<Guid> GetUpperAccountIdList(List<Guid> accountIdList, bool haveCur)
        {
            // Turns the joined upper-id string into Guids. haveCur true keeps the input accounts
            // themselves; false removes them. Example: input [A] with "'P','A'" gives [P, A] or
            // [P]; duplicates are kept.
            IList<Guid> idlist = new List<Guid>();
            string idstr = GetUpperAccountIds(accountIdList);
            if (string.IsNullOrEmpty(idstr))
            {
                return idlist;
            }
            // Quotes are stripped before the comma split, and entries that convert to Guid.Empty
            // are skipped.
            var idarr = idstr.Replace("'", "").Split(',');
            for (var a = 0; a < idarr.Length; a++)
            {
                var id = idarr[a];
                if (id.TransGuid() != Guid.Empty)
                {
                    if (haveCur)
                    {
                        idlist.Add(id.TransGuid());
                    }
                    else
                    {
                        if (accountIdList.Where(aid => aid == id.TransGuid()).Count() == 0)
                        {
                            idlist.Add(id.TransGuid());
                        }
                    }
                }
            }
            return idlist;
        }

        /// <summary>
        /// 获取所有下级账号
        /// </summary>
        public string GetLowerAccountIds(Guid accountId)
        {
            // Unlike the upper lookup, the function result is returned as is, and the account's
            // own id is not added.
            string sql = string.Format("select [dbo].[fun_GetLowerAccountId]('{0}')", accountId);
            object n = this.NewBaseDal.GetSingle(sql);
            if (n == null)
            {
                return "";
            }
            else
            {
                return n.ToString();
            }
        }

        /// <summary>
        /// Joins the per-account lower-id strings with commas, skipping Guid.Empty entries; shared
        /// descendants can repeat.
        /// </summary>
        public string GetLowerAccountIds(List<Guid> accountIdList)
        {
            if (accountIdList != null && accountIdList.Count > 0)
            {
                string idsstr = "";
                foreach (var accountId in accountIdList)
                {
                    if (accountId != Guid.Empty)
                    {
                        idsstr = idsstr + (string.IsNullOrEmpty(idsstr) ? "" : ",") + GetLowerAccountIds(accountId);
                    }
                }
                return idsstr;
            }
            return "";
        }

        /// <summary>
        /// 获取所有下级账号列表
        /// </summary>
        public IList<Guid> GetLowerAccountIdList(List<Guid> accountIdList)
        {
            IList<Guid> idlist = new List<Guid>();
            string idstr = GetLowerAccountIds(accountIdList);
            if (string.IsNullOrEmpty(idstr))
            {
                return idlist;
            }
            // Same parsing as the upper list: quotes are stripped, the text is split on commas,
            // and entries that convert to Guid.Empty are dropped.
            foreach (var item in idstr.Replace("'", "").Split(','))
            {
                if (item.TransGuid() != Guid.Empty)
                {
                    idlist.Add(item.TransGuid());
                }
            }
            return idlist;
        }

        /// <summary>
        /// LowerAccountIdList_Manu接口
        /// </summary>
        public IList<Guid> LowerAccountIdList_Manu(List<Guid> accountIdList)
        {
            var AccountManagerManuList = new List<AccountManager>();
            foreach (var accountId in accountIdList)
            {
                // Unknown ids are skipped. For each account found, all Id/ParentId pairs of its
                // manufacturer are loaded once and the tree is walked in memory.
                var ca = this.GetAccountManager(accountId);
                if (ca != null && ca.ID != Guid.Empty)
                {
                    AccountManagerManuList.Add(ca);
                    var temp = this.GetAccountManager_IdParentId(string.Format("ManufacturersId='{0}'", ca.ManufacturersId));
                    if (temp != null && temp.Count > 0)
                    {
                        AccountManagerManuList.AddRange(this.LowerAccountIdList_Manu(temp, ca));
                    }
                }
            }
            // Order is depth-first by level. Example: A with children B and D, and B with child C,
            // gives [A, B, D, C]; starting ids that overlap produce duplicates.
            return AccountManagerManuList.Select(a => a.ID).ToList();
        }

        /// <summary>
        /// LowerAccountIdList_Manu辅助接口
        /// </summary>
        private List<AccountManager> LowerAccountIdList_Manu(List<AccountManager> manuList, AccountManager curAccount)
        {
            List<AccountManager> temp = new List<AccountManager>();
            var currentlist = manuList.Where(e => e.ParentId == curAccount.ID).ToList();
            if (currentlist != null)
            {
                temp.AddRange(currentlist);
                foreach (var item in currentlist)
                {
                    temp.AddRange(LowerAccountIdList_Manu(manuList, item));
                }
            }
            return temp;
        }

        public bool InsertOrUpdateLoginDomain(Guid manufacturersId, Guid quarazoDataId, string loginDomain)
        {
            // Updates the domain row when one exists for this manufacturer and account pair,
            // otherwise inserts a new one. The check and the write are separate statements.
            bool isExist = ExistsLoginDomainData(string.Format("ManufacturersId='{0}' and QuarazoDataId='{1}'", manufacturersId, quarazoDataId));
            string sql = "";
            if (isExist)//存在更新
            {
                sql = string.Format(@"UPDATE LoginDomainData SET LoginDomain=@loginDomain  WHERE ManufacturersId='{0}' and QuarazoDataId='{1}'", manufacturersId, quarazoDataId);
            }
            else
            {
                // The positional VALUES list depends on the LoginDomainData column order: a random
                // id from GetRandomId.CreateModelId, the two Guids, the domain, then '0'.
                sql = string.Format("INSERT LoginDomainData VALUES({0},'{1}','{2}',@loginDomain,'0')"
                    , GetRandomId.CreateModelId(), manufacturersId, quarazoDataId);
            }
            SqlParameter[] parameters ={
                                       new SqlParameter("@loginDomain",SqlDbType.NVarChar)};
            // A null domain is stored as an empty string; true means a row was updated or
            // inserted.
            parameters[0].Value = loginDomain ?? "";

            if (this.NewBaseDal.ExecuteSql(sql, parameters) > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 登录域名表是否存在指定条件数据
        /// </summary>
        /// <param name="where">条件（不包括where）</param>
        /// <returns></returns>
        public bool ExistsLoginDomainData(string where)
        {
            // Counts LoginDomainData rows that match the raw condition; an empty condition counts
            // them all.
            string strSql = "SELECT COUNT(0) FROM [LoginDomainData]";
            if (!string.IsNullOrEmpty(where))
            {
                strSql += string.Format(" WHERE {0}", where);
            }
            return this.NewBaseDal.Exists(strSql);
        }

        public Guid GetQuarazoDataIdByDomain(string domain)
        {
            // A null or blank domain returns Guid.Empty without querying; otherwise the
            // QuarazoDataId of the first matching row is returned.
            Guid affiid = Guid.Empty;
            if (domain != null && !string.IsNullOrEmpty(domain.Trim()))
            {
                var sql = "select QuarazoDataId from [dbo].[LoginDomainData] where  loginDomain=@loginDomain";
                SqlParameter[] parameters ={
                                       new SqlParameter("@loginDomain",SqlDbType.NVarChar)};
                parameters[0].Value = domain;
                DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    affiid = Transform.TransGuid(ds.Tables[0].Rows[0]["QuarazoDataId"].ToString());
                }
            }
            return affiid;
        }

        public List<Guid> GetQuarazoDataIdByDomain(List<string> domainList)
        {
            var list = new List<Guid>();
            if (domainList != null && domainList.Count > 0)
            {
                // Each domain has its quotes doubled and null becomes ''; unmatched domains are
                // simply absent, so the result can be shorter than the input.
                string sqlInIds = "'" + string.Join("','", domainList.Select(d => (d ?? "").Replace("'", "''"))) + "'";
                var sql1 = string.Format("select QuarazoDataId from [dbo].[LoginDomainData] where  loginDomain in({0})", sqlInIds);
                DataSet ds = this.NewBaseDal.Query(sql1.ToString());
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        list.Add(Transform.TransGuid(dr["QuarazoDataId"].ToString()));
                    }
                }
            }
            return list;
        }

        public string GetDomainByAccount(string account)
        {
            // Resolves the account by exact name, then its domain; an unknown account gives "".
            var lgm = this.GetAccountInfo(account);
            if (lgm != null)
            {
                return GetDomainByAccountId(lgm.Id);
            }
            return "";
        }

        /// <summary>
        /// Finds the login domain for an account: the account's own domain row wins, otherwise the
        /// walk climbs the ParentId chain and returns the first ancestor that has a non-empty
        /// domain.
        /// </summary>
        public string GetDomainByAccountId(Guid accountId)
        {
            var domainname = String.Empty;
            if (accountId != Guid.Empty)
            {
                // haveCur true keeps the account itself, so one query each loads it and all its
                // ancestors plus their domain rows.
                IList<Guid> idlist = this.GetUpperAccountIdList(new List<Guid> { accountId }, true);
                if (idlist != null && idlist.Count > 0)
                {
                    var sqlIds = "'" + string.Join("','", idlist) + "'";
                    IList<AccountManager> aclist = this.AccountManagerList(" Id in(" + sqlIds + ")");
                    IList<LoginDomainData> ldlist = this.LoginDomainDataList(" QuarazoDataId in(" + sqlIds + ")");
                    if (aclist != null && aclist.Count > 0)
                    {
                        if (ldlist != null && ldlist.Count > 0)
                        {
                            var logindomain = ldlist.Where(dm => dm.QuarazoDataId == accountId).FirstOrDefault();
                            if (logindomain != null && logindomain.Id > 0 && !string.IsNullOrEmpty(logindomain.LoginDomain))
                            {
                                domainname = logindomain.LoginDomain;
                            }
                            else
                            {
                                var account = aclist.Where(a => a.ID == accountId).FirstOrDefault();
                                // The walk climbs at most ten levels. Example: A under P under R,
                                // where only R has a domain: the first step finds no domain for P
                                // and moves to P, the second finds R's domain and returns it.
                                for (int i = 0; i < 10; i++)
                                {
                                    if (account != null && account.ID != Guid.Empty)
                                    {
                                        var parentaccount = aclist.Where(a => a.ID == account.ParentId).FirstOrDefault();
                                        // A parent missing from the loaded list becomes an empty
                                        // AccountManager whose ID is Guid.Empty, so the next
                                        // lookup finds nothing, account becomes null and the
                                        // remaining iterations do nothing.
                                        parentaccount = parentaccount ?? new AccountManager();
                                        logindomain = ldlist.Where(dm => dm.QuarazoDataId == parentaccount.ID).FirstOrDefault();
                                        if (logindomain != null && logindomain.Id > 0 && !string.IsNullOrEmpty(logindomain.LoginDomain))
                                        {
                                            return logindomain.LoginDomain;
                                        }
                                        account = aclist.Where(a => a.ID == parentaccount.ID).FirstOrDefault();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return domainname;
        }

        public LoginDomainData GetAccountIdByLoginDomain(string loginDomain)
        {
            // Quotes are doubled and null is treated as ""; the first matching domain row is
            // returned, or null when none match.
            var logindomainlist = LoginDomainDataList("loginDomain ='" + (loginDomain ?? "").Replace("'", "''") + "'");
            if (logindomainlist == null || logindomainlist.Count <= 0) return null;
            else return logindomainlist[0];
        }

        public IList<LoginDomainData> LoginDomainDataList(string where)
        {
            IList<LoginDomainData> list = new List<LoginDomainData>();
            string sql = "SELECT * FROM [LoginDomainData] ";
            if (!string.IsNullOrEmpty(where))
            {
                sql += string.Format(" where {0}", where);
            }
            DataSet ds = this.NewBaseDal.Query(sql.ToString());
            // Only the table count is checked before mapping, so an empty result maps to an empty
            // list.
            if (ds.Tables != null && ds.Tables.Count > 0)
            {
                list = DataTableHelper.DataTableToList<LoginDomainData>(ds.Tables[0]);
            }
            return list;
        }

        public List<Guid> SpecialCustomer(List<Guid> accountIdList)
        {
            // Returns a copy of the list without one fixed account id; the input list is not
            // changed, and List.Remove takes out only the first occurrence.
            Guid cusidstr = "084469E3-0D6C-4657-B6BE-134D04512C6D".TransGuid();
            List<Guid> list = new List<Guid>();
            list.AddRange(accountIdList);
            list.Remove(cusidstr);
            return list;
        }

        public bool AddProductAllPushState(long id, Guid manufacturersId, Guid quarazoDataId, Guid operatorId)
        {//状态（1推送中，2已推送完成，删除使用逻辑删除）
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.Append("insert into ProductAllPushState(");
                sql.Append("Id,ManufacturersId,QuarazoDataId,OperatorId,PushState,CreateTime");
                sql.Append(") values (");
                sql.Append("@Id,@ManufacturersId,@QuarazoDataId,@OperatorId,1,@CreateTime");
                sql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OperatorId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
                parameters[0].Value = id;
                parameters[1].Value = manufacturersId;
                parameters[2].Value = quarazoDataId;
                parameters[3].Value = operatorId;
                parameters[4].Value = DateTime.Now;
                if (this.NewBaseDal.ExecuteSql(sql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        public ProductAllPushState GetProductAllPushState(Guid quarazoDataId, int? pushstate)//状态（1推送中，2已推送完成，删除使用逻辑删除）
        {
            // Returns the first row for the account, optionally narrowed by state; with no ORDER
            // BY, which row comes first is not fixed when several match.
            string sql = "select * from ProductAllPushState";
            sql += string.Format(" where QuarazoDataId='{0}'", quarazoDataId);
            if (pushstate != null)
            {
                sql += string.Format(" and PushState={0}", pushstate.Value);
            }
            IList<ProductAllPushState> list = DataTableHelper.DataTableToList<ProductAllPushState>(this.NewBaseDal.Query(sql).Tables[0]);
            if (list != null && list.Count > 0) return list[0];
            else return null;
        }

        public long ProductAllPushingId(Guid quarazoDataId)
        {
            // Both lookups always run. A state-1 record wins, a state-2 record is the fallback,
            // and 0 means neither exists.
            var model = this.GetProductAllPushState(quarazoDataId, 1);
            var model2 = this.GetProductAllPushState(quarazoDataId, 2);
            if (model == null || model.Id <= 0)
            {
                if (model2 == null || model2.Id <= 0)
                {
                    return 0;
                }
                return model2.Id;
            }
            return model.Id;
        }

        public AIOAppUpdateConfig GetAIOAppUpdateConfig(Guid mid, int type)
        {
            // Reads the first AIO app update setting for one manufacturer and type, or null.
            string sql = "select * from AIOAppUpdateConfig";
            sql += string.Format(" where ManufacturesId='{0}' and Type = {1}", mid, type);
            IList<AIOAppUpdateConfig> list = DataTableHelper.DataTableToList<AIOAppUpdateConfig>(this.NewBaseDal.Query(sql).Tables[0]);
            if (list != null && list.Count > 0) return list[0];
            else return null;
        }

        public string GetDB(Guid ManufacturersId)
        {
            var dbname = String.Empty;
            // The Guid is matched against AccountManager.ID, so the caller passes an account id
            // and gets the database name of that account's manufacturer.
            string sql = string.Format(" select [DBName] from sys_dbManager where mid =(select ManufacturersId from AccountManager where ID='{0}') ", ManufacturersId);

            DataSet ds = this.NewBaseDal.Query(sql.ToString());
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["DBName"].ToString() != "")
            {
                dbname = ds.Tables[0].Rows[0]["DBName"].ToString();
            }
            return dbname;
        }

        /// <summary>
        /// 公司ID获取DBName
        /// </summary>
        public string GetDbName(long id)
        {
            string dbname = string.Empty;
            // Looks up by the numeric sys_dbManager ID rather than by manufacturer; an unknown id
            // or an empty name gives "".
            string sql = "SELECT [DBName] FROM [sys_dbManager] WHERE [ID]=@id";
            SqlParameter[] parameters ={
                                       new SqlParameter("@id",SqlDbType.BigInt)};
            parameters[0].Value = id;
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["DBName"].ToString() != "")
            {
                dbname = ds.Tables[0].Rows[0]["DBName"].ToString();
            }
            return dbname;
        }

        /// <summary>
        /// 公司ID获取ID
        /// </summary>
        public long GetDbId(Guid ManufacturersId)
        {
            long id = 0L;
            // Returns the sys_dbManager ID for a manufacturer, or 0 when there is no row or the
            // value is empty.
            string sql = "SELECT ID FROM [sys_dbManager] WHERE [MID]=@mid";
            SqlParameter[] parameters ={
                                       new SqlParameter("@mid",SqlDbType.UniqueIdentifier)};
            parameters[0].Value = ManufacturersId;
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["ID"].ToString() != "")
            {
                id = Transform.TransInt64(ds.Tables[0].Rows[0]["ID"].ToString());
            }
            return id;
        }

        /// <summary>
        /// 公司ID获取DBName
        /// </summary>
        public string GetDbName(Guid id)
        {
            string dbname = string.Empty;
            // Looks up by manufacturer id (MID); an unknown manufacturer or an empty DBName gives
            // "".
            string sql = "SELECT [DBName] FROM [sys_dbManager] WHERE [MID]=@mid";
            SqlParameter[] parameters ={
                                       new SqlParameter("@mid",SqlDbType.UniqueIdentifier)};
            parameters[0].Value = id;
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["DBName"].ToString() != "")
            {
                dbname = ds.Tables[0].Rows[0]["DBName"].ToString();
            }
            return dbname;
        }

        /// <summary>
        /// 数据库名称获取ConnectionString
        /// </summary>
        public string GetConnByDbName(string dbname)
        {
            string connectionString = string.Empty;
            string sql = "SELECT [ConnectionString] FROM [sys_dbManager] WHERE [DBName]=@DBName";
            SqlParameter[] parameters ={
                                       new SqlParameter("@DBName",SqlDbType.NVarChar,50)};
            parameters[0].Value = dbname;
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
            // A NULL or empty connection string yields "" so callers can test with
            // string.IsNullOrEmpty.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["ConnectionString"] != null && ds.Tables[0].Rows[0]["ConnectionString"].ToString() != "")
            {
                connectionString = ds.Tables[0].Rows[0]["ConnectionString"].ToString();
            }
            return connectionString;
        }

        public string GetManuPowerNos(Guid manufacturersId)
        {
            string powers = string.Empty;
            // Unlike GetWxSmallVerType, this lookup ignores IsEnable and returns PowerNos from the
            // first row for the manufacturer.
            string sql = "SELECT [PowerNos] FROM [Power] WHERE [ManufacturersId]=@mid";
            SqlParameter[] parameters ={
                                       new SqlParameter("@mid",SqlDbType.UniqueIdentifier)};
            parameters[0].Value = manufacturersId;
            DataSet ds = this.NewBaseDal.Query(sql.ToString(), parameters);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["PowerNos"].ToString() != "")
            {
                powers = ds.Tables[0].Rows[0]["PowerNos"].ToString();
            }
            return powers;
        }


        /// <summary>
        /// 指定AI功能是否存在该子功能审核
        /// </summary>
        /// <param name="manuId">制造商id</param>
        /// <param name="powerNo">第二子功能权限编号</param>
        /// <returns></returns>
        public bool NonStandardCheckPower(Guid manuId, long powerNo)
        {
            // Defaults to true: only power numbers listed under the utility NonStandardPower
            // setting are checked against the database.
            bool flag = true;
            int[] powerList = Comm.ConfigHelper.GetConfigKeysInt32("utility", "NonStandardPower");
            if (powerList.Contains((int)powerNo))
            {
                // dbo.split breaks PowerNos on commas, and the whole item must equal powerNo.
                // Example: with 7 configured, "3,7" counts 1 (true) while "3,71" counts 0 (false);
                // an unconfigured number returns true without a query.
                string sql = string.Format(@"select count(0) from [Power] where [ManufacturersId]='{0}' and exists(select top 1 items from dbo.split(PowerNos,',') where items = '{1}')", manuId, powerNo);
                flag = Transform.TransInt32(this.NewBaseDal.GetSingle(sql).ToString()) > 0;
            }
            return flag;
        }
    }
}
