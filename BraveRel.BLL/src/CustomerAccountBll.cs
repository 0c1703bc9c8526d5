/*
 * Checks and computes account quotas in a hierarchy of manufacturers and sub-customers: how many
 * formal accounts and multi accounts each level may open, how many it already uses, and whether a
 * request still fits. For a sub-customer the limits come from its AccountManager row. For a
 * manufacturer they come from a config override, then a custom publish setting, then the
 * Manufacturers record, in that order. When the manufacturer holds power 207, the checks and
 * remaining-capacity sums climb from an account through its ParentId chain and keep the tightest
 * level; otherwise only the manufacturer level is judged. Many methods assign fresh instances to
 * the shared helper fields, so nested calls can replace the instance a caller goes on to use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 客户账号Bll
    /// </summary>
    public class CustomerAccountBll
    {
        /// <summary>
        /// Customer queries and used-account totals. GetAllMaxAccount and several check methods
        /// replace it with a new instance built from _dbName, while the two used-count methods read
        /// whatever instance is currently assigned.
        /// </summary>
        CustomerDataBll customerBll;
        /// <summary>
        /// Account and manufacturer lookups. Each method that uses it assigns a new AccountBll
        /// first, and a nested call may swap the instance so that the caller continues with the
        /// newer one.
        /// </summary>
        AccountBll accoutBll;
        /// <summary>
        /// Read only by the ReturnData overload of CheckMultilevelAccount_New, for the per-customer
        /// formal account cap.
        /// </summary>
        SystemSettingBll settingBll;
        /// <summary>
        /// Database key handed to each CustomerDataBll and SystemSettingBll created after
        /// construction; AccountBll instances are always built without it.
        /// </summary>
        string _dbName;

        public CustomerAccountBll()
        {
            // An empty database name is passed on to every CustomerDataBll and SystemSettingBll
            // made later.
            _dbName = "";
            // This first instance uses the parameterless constructor, not the empty key.
            customerBll = new CustomerDataBll();
        }

        /// <param name="dbkey"></param>
        public CustomerAccountBll(string dbkey)
        {
            _dbName = dbkey;
            customerBll = new CustomerDataBll(_dbName);
        }

        /// <summary>
        /// 查询厂家可创建的正式账号最大数量
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <returns></returns>
        public int GetMaxAccount(Guid ManufacturersId)
        {
            // Stays 0 when no Manufacturers record matches. Unlike GetMultilevelMaxAccount, no
            // config or custom-setting override is applied here.
            int MaxAccount = 0;
            accoutBll = new AccountBll();
            Manufacturers MDF = accoutBll.GetManufacturers(ManufacturersId);
            if (MDF != null)
            {
                MaxAccount = MDF.MaxAccountCount;
            }
            return MaxAccount;
        }

        /// <summary>
        /// 查找厂家及其全部子客户可开设的总账号数量
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <returns></returns>
        public int GetAllMaxAccount(Guid ManufacturersId)
        {
            int AllCount = 0;
            customerBll = new CustomerDataBll(_dbName);
            accoutBll = new AccountBll();
            // Loads every AccountManager directly under the manufacturer. These rows are matched
            // in memory against the filtered view below, so banned, unreleased or type 3 and 4
            // children add nothing.
            List<AccountManager> AMs = accoutBll.GetAccountManager(string.Format(" ParentId='{0}' ", ManufacturersId));
            // The "is null or" tests keep rows with a null AccountType, because "<>" against NULL
            // is not true in SQL.
            string sql = string.Format("SELECT * FROM View_Customer_Area_Level WHERE [Release]=1 AND [IsBan]=0 AND (AccountType is null or AccountType <> 3) AND (AccountType is null or AccountType <> 4) AND  [ParentId]='{0}' ", ManufacturersId);
            var CustomerData = customerBll.GetViewCustomerData(sql);
            if (CustomerData != null && CustomerData.Items != null && CustomerData.Items.Count > 0)
            {
                foreach (var item in CustomerData.Items)
                {
                    // Only the first matching AccountManager counts, so a duplicated ID adds its
                    // limit once per customer row, not once per match.
                    var AM = AMs.Where(
                        p => p.ID == item.Id
                        ).ToList().FirstOrDefault();
                    if (AM != null)
                    {
                        // Example: two eligible children with limits 5 and 7 give 12. A child
                        // without an AccountManager row adds 0.
                        AllCount += AM.MaxAccountCount;
                    }
                }
            }
            // 0 when the view returns no rows.
            return AllCount;
        }

        /// <summary>
        /// 验证厂家及其全部子客户可开设的总账号数量是否超限
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <returns></returns>
        public bool ValidateCustomerAccount(Guid ManufacturersId)
        {
            bool bln = false;
            int MaxAC = GetMaxAccount(ManufacturersId);
            // True means the children's combined limits already reach the manufacturer's own
            // limit. Example: a limit of 20 against children with 8 and 12 gives 20 >= 20, so
            // true. A missing manufacturer gives a limit of 0, so any non-negative total returns
            // true.
            if (GetAllMaxAccount(ManufacturersId) >= MaxAC)
            {
                bln = true;
            }
            return bln;
        }

        /// <summary>
        /// 查询厂家可发布的多SKU产品个数
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <returns></returns>
        public int GetMaxMultiSKUProCount(Guid ManufacturersId, Guid AffidataId)
        {
            int MaxAccount = 0;
            accoutBll = new AccountBll();
            // A released SKU record for the product wins over every manufacturer-level value.
            MaxAccount = GetSKUQty(AffidataId);
            // -1 is the "no SKU record" marker from GetSKUQty. A stored SKUQty of -1 would also
            // fall through to the manufacturer limits.
            if (MaxAccount != -1)
            {
                return MaxAccount;
            }
            // When neither a SKU record nor the manufacturer exists, the method returns -1 rather
            // than 0, because MaxAccount still holds GetSKUQty's marker.
            Manufacturers MDF = accoutBll.GetManufacturers(ManufacturersId);
            if (MDF != null)
            {
                // The config and custom-setting overrides apply only when the manufacturer record
                // exists.
                if (SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting && ManufacturersId == SolbeLiaConfig.SolbeLiaSetting_SolbeLiaMId)
                {
                    return SolbeLiaConfig.SolbeLiaSetting_MultiSKUProCount;
                }
                // A setting marked IsCustomSetting overrides the Manufacturers column below.
                CustomPublishSetting CustomPublishSetting = CustomPubishBll.GetCustomPublishSetting(ManufacturersId);
                if (CustomPublishSetting.IsCustomSetting)
                {
                    return CustomPublishSetting.MaxMultiSKUProCount;
                }

                MaxAccount = MDF.MaxMultiSKUProCount;
            }
            return MaxAccount;
        }

        /// <summary>
        /// 获取多SKU的SKU数量
        /// </summary>
        /// <param name="AffidataId"></param>
        /// <returns></returns>
        public int GetSKUQty(Guid AffidataId)
        {
            // -1 means no ProSKUData row with Release = 1 matches QuarazoDataId; otherwise the
            // stored SKUQty is returned unchanged.
            int MaxAccount = -1;
            ProSKUData proSKUData = new ProSKUData();
            BraveRel.Model.ProSKUData model = proSKUData.GetModel(string.Format(" QuarazoDataId = '{0}' and Release = 1 ", AffidataId));
            if (model != null)
            {
                MaxAccount = model.SKUQty;
            }
            return MaxAccount;
        }

        /// <summary>
        /// 查询子客户账号可创建的正式账号最大数量
        /// </summary>
        /// <param name="MultilevelId"></param>
        /// <returns></returns>
        public int GetMultilevelMaxAccount(Guid MultilevelId)
        {
            // Returns 0 when no AccountManager row has this Id.
            int MaxAccount = 0;
            accoutBll = new AccountBll();
            List<AccountManager> AMs = accoutBll.GetAccountManager(string.Format(" Id='{0}' ", MultilevelId));
            if (AMs != null && AMs.Count > 0)
            {
                AccountManager AM = AMs.FirstOrDefault();
                if (AM != null)
                {
                    // A row whose ID differs from its ManufacturersId is a sub-customer and uses
                    // its own MaxAccountCount. A row equal to it is the manufacturer's own account
                    // and goes through the config override, then the custom setting, then the
                    // Manufacturers record.
                    if (AM.ID != AM.ManufacturersId)
                    {
                        MaxAccount = AM.MaxAccountCount;
                    }
                    else
                    {
                        //厂家的最大账号数量
                        if (SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting && MultilevelId == SolbeLiaConfig.SolbeLiaSetting_SolbeLiaMId)
                        {
                            return SolbeLiaConfig.SolbeLiaSetting_AccountMaxCount;
                        }
                        CustomPublishSetting CustomPublishSetting = CustomPubishBll.GetCustomPublishSetting(AM.ManufacturersId);
                        if (CustomPublishSetting.IsCustomSetting && MultilevelId == AM.ManufacturersId)
                        {
                            return CustomPublishSetting.MaxAccountCount;
                        }

                        // Reached only when neither override applies; a missing Manufacturers
                        // record leaves 0.
                        Manufacturers MDF = accoutBll.GetManufacturers(MultilevelId);
                        if (MDF != null)
                        {
                            MaxAccount = MDF.MaxAccountCount;
                        }
                    }
                }
            }

            return MaxAccount;
        }

        /// <summary>
        /// 查询子客户账号可创建的多账号最大数量
        /// </summary>
        /// <param name="MultilevelId"></param>
        /// <returns></returns>
        public int GetMaxMultiAccountCount(Guid MultilevelId)
        {
            // Same lookup order as GetMultilevelMaxAccount, but reads the multi-account limits and
            // the matching config and custom-setting fields. Returns 0 for an unknown Id.
            int MaxAccount = 0;
            accoutBll = new AccountBll();
            List<AccountManager> AMs = accoutBll.GetAccountManager(string.Format(" Id='{0}' ", MultilevelId));
            if (AMs != null && AMs.Count > 0)
            {
                AccountManager AM = AMs.FirstOrDefault();
                if (AM != null)
                {
                    if (AM.ID != AM.ManufacturersId)
                    {
                        MaxAccount = AM.MaxMultiAccountCount;
                    }
                    else
                    {
                        //厂家的最大账号数量
                        if (SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting && MultilevelId == SolbeLiaConfig.SolbeLiaSetting_SolbeLiaMId)
                        {
                            return SolbeLiaConfig.SolbeLiaSetting_MultiAccountMaxCount;
                        }
                        CustomPublishSetting CustomPublishSetting = CustomPubishBll.GetCustomPublishSetting(AM.ManufacturersId);
                        if (CustomPublishSetting.IsCustomSetting && MultilevelId == AM.ManufacturersId)
                        {
                            return CustomPublishSetting.MaxMultiAccountCount;
                        }

                        Manufacturers MDF = accoutBll.GetManufacturers(MultilevelId);
                        if (MDF != null)
                        {
                            MaxAccount = MDF.MaxMultiAccountCount;
                        }
                    }

                }
            }

            return MaxAccount;
        }

        /// <summary>
        /// 查询子客户下的子客户已开设的总账号数量
        /// </summary>
        /// <param name="MultilevelId"></param>
        /// <returns></returns>
        public int GetAllMultilevelMaxAccount(Guid MultilevelId)
        {
            // Uses the shared customerBll without creating a new one, so it reads through
            // whichever instance was assigned last.
            return customerBll.GetCustomerAccountUsed(MultilevelId, "");
        }

        /// <summary>
        /// 查询子客户下的子客户已开设的多账号总数量
        ///  注意：这里取到的多账号数量只是当前账户的所有下层账户已设置多账号数量的总和，实际页面中还需要将主账户本身的多账号数量加上
        /// </summary>
        /// <param name="MultilevelId"></param>
        /// <returns></returns>
        public int GetMultiAccountUsed(Guid MultilevelId)
        {
            return customerBll.GetCustomerMultiAccountUsed(MultilevelId, "");
        }

        /// <summary>
        /// Depth-first list of all descendants, each child followed by its own subtree, excluding
        /// id itself. Example: A has B and C, B has D; for A the result is [B, D, C]. Each level
        /// rescans the whole source list.
        /// </summary>
        public List<Guid> GetChildId(Guid id, List<Model.CustomerData> sourceList)
        {
            // An id with no children in sourceList, including an id absent from it, yields an
            // empty list.
            List<Guid> newList = new List<Guid>();
            List<Model.CustomerData> csList = sourceList.Where(a => a.ParentId == id).ToList();
            for (int i = 0; i < csList.Count(); i++)
            {
                newList.Add(csList[i].Id);
                newList.AddRange(GetChildId(csList[i].Id, sourceList));
            }
            return newList;
        }

        /// <summary>
        /// 判断账号是否已超出
        /// </summary>
        /// <param name="MultilevelId"></param>
        /// <returns></returns>
        public bool CheckMultilevelAccount(Guid MultilevelId)
        {
            accoutBll = new AccountBll();
            bool Result = false;
            int AllMultilevelMaxAccount = GetAllMultilevelMaxAccount(MultilevelId);
            int MultilevelMaxAccount = GetMultilevelMaxAccount(MultilevelId);
            // True means full, that is used >= limit. Example: a limit of 10 with 10 used gives
            // true. An id without an AccountManager row has limit 0 and is reported full for any
            // non-negative used count.
            if (AllMultilevelMaxAccount >= MultilevelMaxAccount)
            {
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// 判断账号的多账号是否已超出
        /// </summary>
        /// <param name="MultilevelId"></param>
        /// <returns></returns>
        public bool CheckMaxMultiAccount(Guid MultilevelId)
        {
            accoutBll = new AccountBll();
            bool Result = false;
            int ChildMultiAccountCount = GetMultiAccountUsed(MultilevelId);
            int MultiAccountCount = GetMaxMultiAccountCount(MultilevelId);
            // Multi-account counterpart: full once the lower accounts' multi-account total reaches
            // this account's multi-account limit.
            if (ChildMultiAccountCount >= MultiAccountCount)
            {
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// 判断账号是否已超出
        /// </summary>
        /// <param name="MultilevelId"></param>
        /// <returns></returns>
        public bool CheckMultilevelAccount_New(Guid MultilevelId)
        {
            accoutBll = new AccountBll();
            settingBll = new SystemSettingBll(_dbName);
            customerBll = new CustomerDataBll(_dbName);
            bool Result = false;

            // An unknown account, or one whose ID is empty, is reported as not full.
            AccountManager accountMananger = accoutBll.GetAccountInfo(string.Format("Id='{0}'", MultilevelId));
            bool Pow205 = false;
            
            // Power 207 is looked up for the account's manufacturer, not the account itself. It
            // decides whether limits are enforced per level or only at the manufacturer.
            if (accountMananger != null && accountMananger.ID != Guid.Empty)
                Pow205 = accoutBll.ManufacturerCheckPower(accountMananger.ManufacturersId, 207, null);
            else
            {
                return false;
            }

            if (!Pow205)
            {
                // Without the power only the manufacturer's own totals matter, and no climbing
                // happens.
                return CheckMultilevelAccount(accountMananger.ManufacturersId);
            }
            // With the power the result is true if this account or any ancestor is full. Each
            // recursive step repeats the lookup and the power check for that ancestor.
            Result = CheckMultilevelAccount(MultilevelId);
            if (!Result)
            {
                List<AccountManager> accountMails = accoutBll.GetAccountManager(string.Format("ID='{0}'", MultilevelId));
                // Climbing stops at the top account, whose ParentId is empty or equal to its own
                // ID.
                if (accountMails.Count > 0 && accountMails[0].ParentId != Guid.Empty && accountMails[0].ParentId != accountMails[0].ID)
                {
                    Result = CheckMultilevelAccount_New(accountMails[0].ParentId);
                }
            }
            return Result;
        }

        /// <summary>
        /// 判断当前账户是否有足够的多账号可开
        /// </summary>
        /// <param name="MultilevelId"></param>
        /// <returns></returns>
        public bool ChechMultiAccountOver(Guid MultilevelId)
        {
            accoutBll = new AccountBll();
            settingBll = new SystemSettingBll(_dbName);
            customerBll = new CustomerDataBll(_dbName);
            bool Result = false;

            // Same climbing logic as CheckMultilevelAccount_New(Guid), applied to multi-account
            // limits. An unknown account returns false.
            AccountManager accountMananger = accoutBll.GetAccountInfo(string.Format("Id='{0}'", MultilevelId));
            bool Pow207 = false;
            
            if (accountMananger != null && accountMananger.ID != Guid.Empty)
                Pow207 = accoutBll.ManufacturerCheckPower(accountMananger.ManufacturersId, 207, null);
            else
            {
                return false;
            }

            if (!Pow207)
            {
                return CheckMaxMultiAccount(accountMananger.ManufacturersId);
            }

            Result = CheckMaxMultiAccount(MultilevelId);
            if (!Result)
            {
                List<AccountManager> accountMails = accoutBll.GetAccountManager(string.Format("ID='{0}'", MultilevelId));
                if (accountMails.Count > 0 && accountMails[0].ParentId != Guid.Empty && accountMails[0].ParentId != accountMails[0].ID)
                {
                    Result = ChechMultiAccountOver(accountMails[0].ParentId);
                }
            }
            return Result;
        }

        /// <summary>
        /// 判断账号是否已超出
        /// </summary>
        /// <param name="MultilevelId"></param>
        /// <returns></returns>
        public ReturnData CheckMultilevelAccount_New(Guid MultilevelId, String[] customerIds, bool IsMultiAccount)
        {
            accoutBll = new AccountBll();
            settingBll = new SystemSettingBll(_dbName);
            ReturnData RD = new ReturnData();
            // Every rejection below returns RD with a message but never sets Result to true. Only
            // the powerless branch and the final line assign a computed Result.
            RD.Message = "操作失败";

            AccountManager accountMananger = accoutBll.GetAccountInfo(string.Format("Id='{0}'", MultilevelId));
            bool Pow207 = false;

            if (accountMananger != null && accountMananger.ID != Guid.Empty)
                Pow207 = accoutBll.ManufacturerCheckPower(accountMananger.ManufacturersId, 207, null);
            else
            {
                RD.Result = false;
                return RD;
            }
            if (!Pow207)
            {
                // Without power 207, customerIds are never counted. A multi-account request fails
                // when the manufacturer's multi accounts are full, and every request then also
                // fails when the manufacturer's formal accounts are full.
                if (IsMultiAccount && CheckMaxMultiAccount(accountMananger.ManufacturersId))
                {
                    RD.Result = false;
                    RD.Message = "操作失败<br>当前可开通多级的账号数量已达上限";
                    return RD;
                }
                RD.Result = !CheckMultilevelAccount(accountMananger.ManufacturersId);
                if (!RD.Result)
                {
                    RD.Message = "操作失败<br>当前可使用的正式客户账号数量已达上限";
                }
                return RD;
            }
            // With the power, each mode first rejects a full level anywhere on the chain. It then
            // compares the requested total with the smallest remaining capacity along the chain.
            if(IsMultiAccount)
            {
                // First rejects when this account or any ancestor is already full, before counting
                // the requested customers.
                if (ChechMultiAccountOver(MultilevelId))
                {
                    RD.Message = "操作失败<br>当前可开通多级的账号数量已达上限";
                    return RD;
                }
                int count = 0;
                int canAdd = 0;
                // Each listed customer counts 1 for itself plus what is already opened below it.
                // Example: two customers with 3 and 0 below give 5, which fails if canAdd is 4.
                // Guid.Parse throws on a malformed id.
                foreach (string item in customerIds)
                {
                    count++;
                    count += GetMultiAccountUsed(Guid.Parse(item));
                }
                // The tightest remaining multi-account capacity from this account up through its
                // ancestors.
                canAdd = GetMultiAccountCanAdd(MultilevelId);
                if (count > canAdd)
                {
                    RD.Message = "操作失败<br>当前可开通多级的账号数量已达上限";
                    return RD;
                }
            }
            else
            {
                // Formal-account mode: if this account or any ancestor is already full, the
                // request is rejected before anything is counted.
                if (CheckMultilevelAccount_New(MultilevelId))
                {
                    RD.Message = "操作失败<br>当前可使用的正式客户账号数量已达上限";
                    return RD;
                }
                int count = 0;
                int canAdd = 0;
                foreach (string item in customerIds)
                {
                    count++;
                    // Each customer counts 1 for itself plus the formal accounts already used
                    // under it.
                    count += GetAllMultilevelMaxAccount(Guid.Parse(item));
                }
                // Example: a capacity of 6 with two customers using 2 and 3 below gives a count of
                // 7 > 6, so the request is rejected.
                canAdd = GetMultilevelAccountCanAdd(MultilevelId);
                if (count > canAdd)
                {
                    RD.Message = "操作失败<br>当前可使用的正式客户账号数量已达上限";
                    return RD;
                }

                //允许开通账号数量上限
                Model.SystemSetting systemSetting = settingBll.GetModel(string.Format("[Code]='{0}' AND [CustomerId]='{1}'", "AllowCustomerAccountMax", MultilevelId));
                // The extra cap applies only when the stored value is exactly "True". It limits
                // the number requested in this call, not the total already used.
                if (systemSetting != null && systemSetting.Value == "True")
                {
                    // The cap is stored as text and converted with TransInt32, and a missing row
                    // skips the cap. Example: a cap of 3 rejects a count of 5 and accepts a count
                    // of 3.
                    systemSetting = settingBll.GetModel(string.Format("[Code]='{0}' AND [CustomerId]='{1}'", "CustomerAccountMaxCount", MultilevelId));
                    if (systemSetting != null && BraveRel.Comm.Transform.TransInt32(systemSetting.Value) < count)
                    {
                        RD.Message = "该账户的账号上限数量超出系统设定<br>请联系上一级管理员";
                        return RD;
                    }
                }
            }
            // Reached only after every check in the chosen branch passed.
            RD.Result = true;
            return RD;
        }

        /// <summary>
        /// 获取一共还可以开通多少账号
        /// </summary>
        /// <param name="MultilevelId"></param>
        /// <param name="CanAddTotal"></param>
        /// <returns></returns>
        public int GetMultilevelAccountCanAdd(Guid MultilevelId, int CanAddTotal = 99999999)
        {
            // CanAddTotal carries the running minimum through the recursion; the 99999999 default
            // stands for no limit seen yet.
            accoutBll = new AccountBll();
            settingBll = new SystemSettingBll(_dbName);

            AccountManager accountMananger = accoutBll.GetAccountInfo(string.Format("Id='{0}'", MultilevelId));
            bool Pow205 = false;

            if (accountMananger != null && accountMananger.ID != Guid.Empty)
                Pow205 = accoutBll.ManufacturerCheckPower(accountMananger.ManufacturersId, 207, null);
            else
            {
                // An unknown account, or one whose ID is empty, has no capacity.
                CanAddTotal = 0;
                return CanAddTotal;
            }

            if (!Pow205)
            {
                // Without power 207, the answer is the manufacturer's limit minus its used count,
                // capped by the incoming CanAddTotal.
                int MultilevelMaxAccount = GetMultilevelMaxAccount(accountMananger.ManufacturersId);
                int AllMultilevelMaxAccount = GetAllMultilevelMaxAccount(accountMananger.ManufacturersId);
                // Can be negative when used already exceeds max. Callers comparing count > canAdd
                // then always reject.
                CanAddTotal = Math.Min(CanAddTotal, MultilevelMaxAccount - AllMultilevelMaxAccount);
                return CanAddTotal;
            }

            int MultilevelMaxAccount1 = GetMultilevelMaxAccount(MultilevelId);
            int AllMultilevelMaxAccount1 = GetAllMultilevelMaxAccount(MultilevelId);

            // Example: this account has a limit of 10 with 4 used, giving 6. Its parent has 20
            // with 18 used, giving 2. The climb then returns 2.
            CanAddTotal = Math.Min(CanAddTotal, MultilevelMaxAccount1 - AllMultilevelMaxAccount1);

            List<AccountManager> accountMails = accoutBll.GetAccountManager(string.Format("ID='{0}'", MultilevelId));
            // Climbing stops once nothing is left, since a higher level can only lower the minimum
            // further.
            if (accountMails.Count > 0 && CanAddTotal > 0 && accountMails[0].ParentId != Guid.Empty && accountMails[0].ParentId != accountMails[0].ID)
            {
                CanAddTotal = GetMultilevelAccountCanAdd(accountMails[0].ParentId, CanAddTotal);
            }

            return CanAddTotal;
        }

        /// <summary>
        /// 获取一共还可以开通多少多账号
        /// </summary>
        /// <param name="MultilevelId"></param>
        /// <param name="CanAddTotal"></param>
        /// <returns></returns>
        public int GetMultiAccountCanAdd(Guid MultilevelId, int CanAddTotal = 99999999)
        {
            // Mirror of GetMultilevelAccountCanAdd, using GetMaxMultiAccountCount and
            // GetMultiAccountUsed. An unknown account gives 0, and a value at or below 0 stops the
            // climb.
            accoutBll = new AccountBll();
            settingBll = new SystemSettingBll(_dbName);
            AccountManager accountMananger = accoutBll.GetAccountInfo(string.Format("Id='{0}'", MultilevelId));
            bool Pow205 = false;

            if (accountMananger != null && accountMananger.ID != Guid.Empty)
                Pow205 = accoutBll.ManufacturerCheckPower(accountMananger.ManufacturersId, 207, null);
            else
            {
                CanAddTotal = 0;
                return CanAddTotal;
            }

            if (!Pow205)
            {
                int MultilevelMaxAccount = GetMaxMultiAccountCount(accountMananger.ManufacturersId);
                int AllMultilevelMaxAccount = GetMultiAccountUsed(accountMananger.ManufacturersId);
                // Example: a multi-account limit of 5 with 7 used gives -2, which makes any
                // positive request count fail.
                CanAddTotal = Math.Min(CanAddTotal, MultilevelMaxAccount - AllMultilevelMaxAccount);
                return CanAddTotal;
            }

            int MultilevelMaxAccount1 = GetMaxMultiAccountCount(MultilevelId);
            int AllMultilevelMaxAccount1 = GetMultiAccountUsed(MultilevelId);

            CanAddTotal = Math.Min(CanAddTotal, MultilevelMaxAccount1 - AllMultilevelMaxAccount1);

            List<AccountManager> accountMails = accoutBll.GetAccountManager(string.Format("ID='{0}'", MultilevelId));
            if (accountMails.Count > 0 && CanAddTotal > 0 && accountMails[0].ParentId != Guid.Empty && accountMails[0].ParentId != accountMails[0].ID)
            {
                CanAddTotal = GetMultiAccountCanAdd(accountMails[0].ParentId, CanAddTotal);
            }

            return CanAddTotal;
        }

        /// <summary>
        /// 更新所有客户的最大账号数
        /// 数据转化使用
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="MaxAccountCount"></param>
        public void InitCustomerAccount(string ManufacturersId, int MaxAccountCount = 0)
        {
            // Writes MaxAccountCount on every AccountManager row directly under each selected
            // manufacturer, one update per row. Deeper levels and the Manufacturers records are
            // left unchanged.
            AccountBll bll = new AccountBll();
            List<Manufacturers> mList = new List<Manufacturers>();
            string where = "";
            // A blank id leaves the filter empty before it is passed to GetManufacturersList. A
            // null id throws on Trim. Quotes are doubled before the id goes into the filter text.
            if (ManufacturersId.Trim() != "")
            {
                where = string.Format(" id='{0}' ", ManufacturersId.Replace("'", "''"));
            }
            mList = bll.GetManufacturersList(where);
            List<AccountManager> accList = null;
            if (mList != null && mList.Count > 0)
            {
                foreach (var item in mList)
                {
                    accList = bll.GetAccountManager(string.Format(" ParentId='{0}' ", item.Id));
                    if (accList != null && accList.Count > 0)
                    {
                        foreach (var acc in accList)
                        {
                            // With the default argument every child's limit becomes 0.
                            acc.MaxAccountCount = MaxAccountCount;
                            bll.AccountManagerUpdate(acc);
                        }
                    }
                }
            }
        }
    }
}
