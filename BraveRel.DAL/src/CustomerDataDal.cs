/*
 * Reads and writes the CustomerData table and coordinates the changes that a customer's account
 * makes in many other tables. It derives from the CustomerData base class and uses that base's
 * Query, GetListByPager, GetModel, Add and ExecuteSqlTran helpers, while overriding Exists,
 * DeleteByWhere, Update and GetList. Multi-step changes open one connection and one SqlTransaction
 * here and pass it to sibling data-access objects built with the database key held in _dbName: the
 * cascading delete, the account handover and switching multi-level selling on or off. After such a
 * transaction commits, follow-up steps copy the result into the account manager records through
 * the TGR methods, into the pay-auth records and into the operation log, inside try blocks whose
 * failures do not change the returned result. Many list and existence queries pass their condition
 * through appendWhere or appendFilterWhere, which add an AccountType range to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;
using System.Threading.Tasks;
namespace BraveRel.DAL
{
    public class CustomerDataDal : CustomerData
    {
        /// <summary>
        /// Database key given to the keyed constructor and passed on to most sibling DALs created
        /// in this class. The parameterless constructor leaves it empty. Both AddCustomerLog
        /// overloads fill it from companyDal.DataBase before use when it is still empty.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// The only DAL field built in the constructors. The cascading delete uses it for company
        /// rows, and the log methods read its DataBase as a fallback key.
        /// </summary>
        private CompanyData companyDal;
        /// <summary>
        /// This field and the DAL fields after it are assigned inside the methods that use them,
        /// with a fresh instance on every call. No method relies on one having been set by an
        /// earlier call.
        /// </summary>
        private ReceiveAddressDataDal reAddressDal;
        private Product_customer_mid pcmidDal;
        private ShoppingCartDataDal shoppingCartDal;
        private LevelDataDal levelDal;
        private Product_level_midDal plmidDal;
        private MultiLevelProductDal mlproductDal;
        private MultiLevelProductCategory mlCategoryDal;
        private MultiLevelBrand mlBrandDal;
        private MultiLevelLabel mlLabelDal;
        private MultiLevelUnit mlUnitDal;
        private AdvertisementDataDal advertisementDal;
        private AuthorizedInfo authorizedInfoDal;
        private OrderDataDal orderDal;
        private CustomerServiceRecordDal csRecordDal;
        private CustomerServiceOnlineUser csOnlineUserDal;
        private CustomerServiceConnect csConnectDal;
        private DistributionMemberDal disMemberDal;
        private AccountDal accountDal;
        private SystemSettingDal systemsettingDal;
        private WXSmallShopInfoDal wssiDal;
        private WXSmallShopInfoApply wssiApplyDal;

        /// <summary>
        /// Parameterless form: the base class gets no key, _dbName stays empty and companyDal is
        /// built with its default constructor.
        /// </summary>
        public CustomerDataDal()
        {
            this._dbName = "";
            this.companyDal = new CompanyData();
        }

        /// <summary>
        /// Keyed form: the same key goes to the base class, to _dbName and to companyDal, so all
        /// three address the same database.
        /// </summary>
        public CustomerDataDal(string dbkey)
            : base(dbkey)
        {
            this._dbName = dbkey;
            this.companyDal = new CompanyData(dbkey);
        }

        /// <summary>
        /// 级联删除客户要删除所有相关表的数据:包含删除收货地址、购物车、联系客服通讯录、清除客户的联系客服记录、客户相关的插看、编辑门户的相关权限，如果是厂商还要删除客户相关的产品、广告、等级数据。
        /// 还包含微信商城相关数据删除
        /// </summary>
        public bool DeleteWithSeries(Guid customerId,bool isAgency)
        {
            // Stays false unless every step below ran and the commit went through. Any exception
            // is logged, the transaction is rolled back and the caller gets false instead of the
            // exception.
            bool result = false;

            // The connection is owned by this method; the using block disposes it even when the
            // catch has run.
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                // One transaction spans the whole cascade. Each call below that accepts sqlTran is
                // handed it, and the transaction is committed once after the last delete or rolled
                // back from the catch.
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // Sibling DALs are rebuilt on every call with this instance's database
                        // key. The two pay-auth DALs below are built without a key.
                        reAddressDal = new ReceiveAddressDataDal(this._dbName);
                        pcmidDal = new Product_customer_mid(this._dbName);
                        shoppingCartDal = new ShoppingCartDataDal(this._dbName);
                        authorizedInfoDal = new AuthorizedInfo(this._dbName);
                        disMemberDal = new DistributionMemberDal(this._dbName);
                        var wssiDal = new WXSmallShopInfoDal(this._dbName);
                        var wssvrDal = new WXSmallShopVisitRecentDal(this._dbName);
                        var wxspauthDal = new WxSmallPayAuthDal();
                        var wxspaDal = new WxSmallPayAuthLog();

                        // The customer's own row goes first through the base Delete. Rows that
                        // reference it follow: addresses, custom product codes, cart, portal
                        // permissions, shop visit records matched on ManufacturersId, and shop
                        // info. This class's DeleteByWhere then drops the guest row whose Account
                        // is "guest-" followed by the id, and every Affiliate row whose ParentId
                        // is the id.
                        Delete(customerId, sqlTran);
                        //删除收货地址
                        reAddressDal.DeleteByWhere(string.Format("[CustomerId]='{0}'", customerId), sqlTran);
                        //删除客户的自定义产品货号
                        pcmidDal.DeleteByWhere(string.Format("[CustomerId]='{0}'", customerId), sqlTran);
                        //删除客户个人购物车记录
                        shoppingCartDal.DeleteByWhere(string.Format("[CustomerId]='{0}'", customerId), sqlTran);
                        //清除客户的查看/编辑门户的权限
                        authorizedInfoDal.DeleteByWhere(string.Format("[CustomerId]='{0}'", customerId), sqlTran);
                        //删除客户相关的微信商城店铺访问记录
                        wssvrDal.DeleteByWhere(string.Format("[ManufacturersId] = '{0}'", customerId), sqlTran);
                        //删除客户相关的微信商城信息和微信商品标签数据
                        wssiDal.DeleteByWhere(string.Format("[CustomerId]='{0}'", customerId), sqlTran);

                        //清除客户的访客账户
                        DeleteByWhere(string.Format("account='guest-{0}'", customerId), sqlTran);

                        //清除客户推广端账户
                        DeleteByWhere(string.Format("ParentId='{0}' AND AccountType={1}", customerId, (int)AccountType.Affiliate), sqlTran);

                        //清除客户以快速业务开通新增的微商城认证信息
                        wxspauthDal.Delete(customerId);
                        // Pay-auth log rows are located through the QuarazoDataId column holding
                        // the customer id. This call and the pay-auth Delete above it are made
                        // without sqlTran.
                        wxspaDal.DeleteByWhere(string.Format("[QuarazoDataId] = '{0}'",customerId));

                        // Runs only when the caller marks the customer as a manufacturer. Rows the
                        // customer owns as a manufacturer are found by matching ManufacturersId,
                        // or ParentId for staff, against its id, in addition to the customer-level
                        // rows already removed.
                        if (isAgency)
                        {
                            // Manufacturer-side DALs are created only on this path, so a plain
                            // customer delete never builds them.
                            mlproductDal = new MultiLevelProductDal(this._dbName);
                            mlCategoryDal = new MultiLevelProductCategory(this._dbName);
                            mlBrandDal = new MultiLevelBrand(this._dbName);
                            mlLabelDal = new MultiLevelLabel(this._dbName);
                            mlUnitDal = new MultiLevelUnit(this._dbName);
                            levelDal = new LevelDataDal(this._dbName);
                            plmidDal = new Product_level_midDal(this._dbName);

                            advertisementDal = new AdvertisementDataDal(this._dbName);


                            //如果是厂商，要删除多级产品/类别/品牌/标签/单位
                            mlproductDal.DeleteByWhere(string.Format("[CustomerId]='{0}'", customerId), sqlTran);
                            // Categories, brands, labels and units go with the products, all keyed
                            // by the same CustomerId as the product rows.
                            mlCategoryDal.DeleteByWhere(string.Format("[CustomerId]='{0}'", customerId), sqlTran);
                            mlBrandDal.DeleteByWhere(string.Format("[CustomerId]='{0}'", customerId), sqlTran);
                            mlLabelDal.DeleteByWhere(string.Format("[CustomerId]='{0}'", customerId), sqlTran);
                            mlUnitDal.DeleteByWhere(string.Format("[CustomerId]='{0}'", customerId), sqlTran);

                            //如果是厂商，要删除公司信息
                            companyDal.DeleteByWhere(string.Format("[ManufacturersId]='{0}'", customerId), sqlTran);

                            // Logistics companies and the DALs built further down are created
                            // without a database key, unlike the ones built from _dbName.
                            var domLogistics = new LogisticsCompanyData();
                            domLogistics.DeleteByWhere(string.Format("[ManufacturersId]='{0}'", customerId), sqlTran);

                            //如果是厂商，要删除所有等级/产品等级对应/可见地区/客户等级对应
                            levelDal.DeleteByWhere(string.Format("[ManufacturersId]='{0}'", customerId), sqlTran);
                            // Level-to-product mappings are removed after the levels, both matched
                            // on ManufacturersId.
                            plmidDal.DeleteByWhere(string.Format("[ManufacturersId]='{0}'", customerId), sqlTran);
                            var alDal = new AttributionAreaDal();
                            alDal.DeleteByWhere(string.Format("[ManufacturersId]='{0}'", customerId), sqlTran);
                            // A second pass over the custom product code table. The earlier pass
                            // removed rows where this customer is the CustomerId; this one removes
                            // rows whose ManufacturersId is the customer.
                            pcmidDal.DeleteByWhere(string.Format("[ManufacturersId]='{0}'", customerId), sqlTran);

                            //如果是厂商，要删除所有广告/促销/收款/银行账户/员工/部门/权限组/权限
                            advertisementDal.DeleteByWhere(string.Format("[ManufacturersId]='{0}'", customerId), sqlTran);
                            var promotionDal = new PromotionDataDal();
                            promotionDal.DeleteByWhere(string.Format("[ManufacturersId]='{0}'", customerId), sqlTran);
                            var procDataDal = new ProceedsDataDal();
                            procDataDal.DeleteByWhere(string.Format("[ManufacturersId]='{0}'", customerId), sqlTran);
                            var bankDataDal = new BankAccountDataDal();
                            bankDataDal.DeleteByWhere(string.Format("[ManufacturersId]='{0}'", customerId), sqlTran);
                            var staffDataDal = new StaffDataDal();
                            // Staff rows are tied to the manufacturer through ParentId, not
                            // ManufacturersId.
                            staffDataDal.DeleteByWhere(string.Format("[ParentId]='{0}'", customerId), sqlTran);
                            var departmentDal = new DepartmentDataDal();
                            departmentDal.DeleteByWhere(string.Format("[ManufacturersId]='{0}'", customerId), sqlTran);
                            var pwDal = new PowerRoleDataDal();
                            pwDal.DeleteByWhere(string.Format("[ManufacturersId]='{0}'", customerId), sqlTran);
                            var pDal = new PowerData();
                            pDal.DeleteByWhere(string.Format("[PowerRoleId]=(SELECT [Id] FROM [powerRoleData] WHERE [ManufacturersId]='{0}')", customerId), sqlTran);
                            var srDal = new Staff_role_mid();
                            srDal.DeleteByWhere(string.Format("[PowerRoleId]=(SELECT [Id] FROM [powerRoleData] WHERE [ManufacturersId]='{0}')", customerId), sqlTran);
                        }

                        //删除客户在线聊天记录/客户在线聊天用户/客户在线连接
                        csRecordDal = new CustomerServiceRecordDal(this._dbName);
                        // Chat cleanup runs for every customer, manufacturer or not. It removes
                        // records sent by or to the customer, its online-user row and its
                        // connection rows.
                        csOnlineUserDal = new CustomerServiceOnlineUser(this._dbName);
                        csConnectDal = new CustomerServiceConnect(this._dbName);
                        // The same id fills both placeholders, so a record goes whether the
                        // customer sent it or received it.
                        csRecordDal.DeleteByWhere(string.Format("[SenderUserId] = '{0}' or [TargetUserId] = '{1}'", customerId, customerId), sqlTran);
                        csOnlineUserDal.DeleteByWhere(string.Format("[UserId] = '{0}'", customerId), sqlTran);
                        csConnectDal.DeleteByWhere(string.Format("[CustomerId] = '{0}'", customerId), sqlTran);

                        //删除DistributionMember表的关联（如果有）
                        disMemberDal.DeleteByWhere(string.Format("[CustomerId]='{0}'", customerId), sqlTran);

                        // Commit happens only after every delete call returned. result flips to
                        // true only after Commit returns without throwing.
                        sqlTran.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged before the rollback, so the log keeps the cause
                        // even if the rollback itself throws.
                        ExceptionHandler.HandleException(ex);
                        sqlTran.Rollback();
                    }
                }
                conn.Close();
            }

            return result;
        }
        /// <summary>
        /// 多级分销，客户主账号交接
        /// </summary>
        /// <param name="newCus">新账号</param>
        /// <param name="oldCus">旧账号</param>
        /// <returns></returns>
        public bool AssignmentCustomer(BraveRel.Model.CustomerData newCus, BraveRel.Model.CustomerData oldCus)
        {
            // Bans the old account and adds the new one in one transaction. The bool returned by
            // Update is not checked, so an old id that matches no row still commits with the new
            // row added. The result is true only if neither call threw.
            bool result = false;
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        shoppingCartDal = new ShoppingCartDataDal(this._dbName);
                        authorizedInfoDal = new AuthorizedInfo(this._dbName);
                        disMemberDal = new DistributionMemberDal(this._dbName);
                        var wssiDal = new WXSmallShopInfoDal(this._dbName);
                        var wssvrDal = new WXSmallShopVisitRecentDal(this._dbName);

                        //禁用客户主账号
                        Update("[IsBan]=1", string.Format("[Id]='{0}'", oldCus.Id), sqlTran);
                        //新建客户账号
                        Add(newCus, sqlTran);
                        sqlTran.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        sqlTran.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 级联查询客户资金
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public List<Decimal> GetDeposit(string wheres)
        {
            // Keyword filtering is applied to the caller's condition before it is appended to the
            // statement.
            wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
            List<Decimal> depositList = new List<Decimal>();
            StringBuilder strSql = new StringBuilder();

            strSql.Append("SELECT [Deposit] FROM [CustomerData]");

            //筛选条件
            if (!string.IsNullOrEmpty(wheres))
            {
                // "WHERE" follows the closing bracket of [CustomerData] with no space, which SQL
                // Server still reads as the table name followed by the clause.
                strSql.AppendFormat("WHERE {0}", wheres);
            }

            // Only the Deposit column is read, in whatever order the database returns the rows.
            DataTable dt = Query(strSql.ToString()).Tables[0];
            int rowCount = dt.Rows.Count;

            if (rowCount > 0)
            {
                for (int i = 0; i < rowCount; i++)
                {
                    // NULL deposits arrive as DBNull, whose ToString is empty, so they are
                    // skipped. With deposits 10, NULL and 5.5 the list is [10, 5.5], shorter than
                    // the row count. decimal.Parse uses the current culture.
                    if (dt.Rows[i]["Deposit"].ToString() != "")
                    {
                        depositList.Add(decimal.Parse(dt.Rows[i]["Deposit"].ToString()));
                    }
                }
            }

            return depositList;
        }
        /// <summary>
        /// 级联更新客户为多级代销客户，新增默认的等级/客户等级对应/客户角色对应
        /// </summary>
        public bool SetMultiLievel(Guid manufacturersId, Guid affidataId, Guid customerId, List<BraveRel.Model.AdvertisementData> advertisementList, string systemUserAccount)
        {
            // A snapshot of the customer is taken first. One transaction then adds the ads,
            // creates the default records, switches the row to multi-level and adds the share
            // account. The follow-up syncs run only after that commits, each in its own try, so
            // one failing neither stops the others nor changes the returned value.
            bool isSuccess = false;

            //更改之前的代销客户信息
            BraveRel.Model.CustomerData oldCusModel = GetModel(customerId);

            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        advertisementDal = new AdvertisementDataDal(this._dbName);
                        // Each advertisement is added with the transaction, so a later exception
                        // in this block removes them too.
                        for (int i = 0; i < advertisementList.Count(); i++)
                        {
                            advertisementDal.Add(advertisementList[i], sqlTran);
                        }

                        // This overload reports its own errors as false rather than throwing, and
                        // the value is not examined here, so an error inside it does not reach the
                        // catch below.
                        InsertAccountDefaultRecords(manufacturersId, affidataId, customerId, sqlTran);

                        // Sets IsMultiLevel and AccountType to the Multi value in one UPDATE on
                        // the customer's row.
                        this.Update("[IsMultiLevel]=1,AccountType=" + (int)AccountType.Multi, string.Format("[Id]='{0}'", customerId), sqlTran);

                        // Adds the "-Share" Affiliate child unless a released one already exists.
                        // Its bool is ignored, so an existing share account is not treated as an
                        // error.
                        AddShareAccount(customerId, sqlTran);

                        sqlTran.Commit();
                        isSuccess = true;
                    }
                    catch
                    {
                        // Rolled back without logging. isSuccess stays false, so none of the
                        // follow-up steps run.
                        sqlTran.Rollback();
                    }
                }
                conn.Close();
            }
            if (isSuccess)
            {
                // Re-read after the commit so the syncs below see IsMultiLevel and AccountType as
                // written.
                BraveRel.Model.CustomerData newCusModel = GetModel(customerId);
                #region 分销商库
                try
                {
                    // Pushes the changed fields to the pay-auth record and, on an Rds database, to
                    // the account manager record.
                    TGRCustomerUpdate(oldCusModel, newCusModel);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
                #endregion
                //修改成功，创建微信商城的数据
                try
                {
                    WXSmallShopInfoDal wxSmallDal = new WXSmallShopInfoDal(_dbName);
                    wxSmallDal.SetWxSmallShopInfo(manufacturersId, affidataId, newCusModel);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(string.Format("{0}({1})的店铺信息添加失败,{2}", newCusModel.CustomerName, newCusModel.Id, ex.Message + ex.StackTrace.ToString()));
                }
                //创建微商城认证信息
                try
                {
                    // Creates or refreshes the pay-auth record only when the manufacturer has the
                    // WxSmallBusiness module; otherwise it returns false without error.
                    AddWxSmallPayAuthInfo(manufacturersId, newCusModel);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(string.Format("{0}({1})添加千店认证收款信息失败,{2}", newCusModel.CustomerName, newCusModel.Id, ex.Message + ex.StackTrace.ToString()));
                }
                //如果开通客户等级与客户上级等级，则同步等级
                try
                {
                    var accountDal = new AccountDal();
                    // Level sync with the parent runs only when NonStandardCheckPower reports the
                    // AssociationLevelOpen module for the manufacturer.
                    bool isNonStandardCheckPower = accountDal.NonStandardCheckPower(newCusModel.ManufacturersId, (int)BraveRel.Comm.Transform.TransModuleTypeControl.AssociationLevelOpen);
                    if (isNonStandardCheckPower)
                    {
                        var leveldal = new LevelDataDal(this._dbName);
                        leveldal.SynchroParentIdLevel(newCusModel.Id, newCusModel.ParentId);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
                //记录操作日志
                try
                {
                    // Logging is fire-and-forget; the empty catch covers only starting it.
                    AddCustomerLog(systemUserAccount, oldCusModel, newCusModel);
                }
                catch { }

                #region 开通多级销售端的时候 库存中没有推广端记录
                try
                {
                    // The guest row is named "guest-" followed by the customer id. If one exists,
                    // it is pushed to the account manager store; TGRCustomerInser returns false
                    // and writes nothing when a record is already there.
                    string account = "guest-" + customerId.ToString();
                    IList<BraveRel.Model.CustomerData> custLists = DataTableHelper.DataTableToList<BraveRel.Model.CustomerData>(GetContainGuestList(string.Format("Account='{0}'", account)));
                    //存在访客账户时，同步到账户库
                    if (custLists != null && custLists.Count > 0)
                    {
                        TGRCustomerInser(custLists[0]);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
                #endregion

                #region 处理存在着普通推广端账户的情况
                try
                {
                    // The placeholders are reversed against the argument order: {1} takes
                    // customerId and {0} the Affiliate type value, giving ParentId='<customerId>'
                    // AND Release=1 AND AccountType=<Affiliate>. This matches the share account
                    // AddShareAccount inserts. Only the first such row is synced.
                    BraveRel.Model.CustomerData distribModel = (DataTableHelper.DataTableToList<BraveRel.Model.CustomerData>(GetContainGuestList(string.Format("ParentId='{1}' AND Release=1 AND AccountType={0}", (int)AccountType.Affiliate, customerId)))).FirstOrDefault();
                    if (distribModel != null)
                    {
                        TGRCustomerInser(distribModel);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
                #endregion
            }

            return isSuccess;
        }
        /// <summary>
        ///  取消客户的多级代销
        /// </summary>
        public bool CancelMultiLevel(Guid manufacturersId, Guid affidataId, Guid customerId, string systemUserAccount)
        {
            // Mirror of SetMultiLievel. In one transaction it resets the flag, sets AccountType to
            // Trader and removes shop info, shop visit records and shop applications. Only on
            // success does it sync the account manager and write the log, both inside a single
            // try.
            bool isSuccess = false;

            BraveRel.Model.CustomerData oldCusModel = GetModel(customerId);

            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // The flag and the Trader account type are written together, so the row
                        // never shows one without the other.
                        this.Update(string.Format("[IsMultiLevel]=0,AccountType={0}", (int)AccountType.Trader), string.Format("[Id]='{0}'", customerId), sqlTran);
                        //取消客户的多级为非多级时，其分享店信息也随着删除掉 微信商城的店铺信息
                        new WxSmallPayAuthDal().Update("IsMultiLevel = 0 ", string.Format(" ID = '{0}'", customerId));
                        // Shop info and shop applications are matched on CustomerId while visit
                        // records use ManufacturersId, the same keys the cascading delete uses.
                        // The pay-auth Update just above is called without sqlTran.
                        this.wssiDal = new WXSmallShopInfoDal(this._dbName);
                        string wheresloc1 = string.Format("CustomerId = '{0}'", customerId);
                        this.wssiDal.DeleteByWhere(wheresloc1, sqlTran);
                        new WXSmallShopVisitRecentDal(this._dbName).DeleteByWhere(string.Format("[ManufacturersId] = '{0}'", customerId), sqlTran);
                        this.wssiApplyDal = new WXSmallShopInfoApply(this._dbName);
                        this.wssiApplyDal.DeleteByWhere(string.Format("CustomerId = '{0}'", customerId), sqlTran);
                        sqlTran.Commit();
                        isSuccess = true;
                    }
                    catch
                    {
                        // Rollback without logging; the follow-up block below is skipped.
                        sqlTran.Rollback();
                    }
                }
                conn.Close();
            }
            if (isSuccess)
            {
                //记录操作日志
                try
                {
                    // Re-read after the commit. TGRCustomerUpdate also updates the pay-auth
                    // record's IsMultiLevel when it differs from the row.
                    BraveRel.Model.CustomerData cm = GetModel(customerId);
                    TGRCustomerUpdate(oldCusModel, cm);
                    AddCustomerLog(systemUserAccount, oldCusModel, cm);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }
            return isSuccess;
        }
        /// <summary>
        /// 创建分享账户
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        private bool AddShareAccount(Guid customerId, SqlTransaction trans)
        {
            // Builds the share account by copying the customer's own row with INSERT ... SELECT.
            // The copy gets a new id and the Account with "-Share" appended, so "shop01" becomes
            // "shop01-Share". It keeps the same password and contact fields, takes the customer as
            // ParentId and LevelNum one higher, and is an Affiliate that is released, not banned,
            // not multi-level, with a zero deposit.
            bool result = false;
            // LevelId rule: if the customer's AllowShare SystemSetting value is the text 'True',
            // the ProductLevelPrice setting value is used. Otherwise it is the id of the
            // customer's level named 默认级别, or 0 if there is none. The NOT EXISTS guard makes the
            // insert add nothing when a released Affiliate child already exists.
            string insertsql = string.Format(@"insert into CustomerData
            ([Id],[ManufacturersId],[CustomerName],[CustomeCode],[Province],[City],[Area],[Address],[Zipcode],[CompanyPhone],[Fax],[SignedBeginTime],[SignedEndTime]
            ,[LinkmanName],[Position],[LinkmanPhone],[Email],[Qq],[Remark],[Account],[Password],[BankAccountName],[BankName],[BankAccount],[InvoiceTitle],[TaxpayerCode]
            ,[CreateTime],[Release],[IsBan],[AttributionAreaId],[LevelId],[WarehouseId],[Deposit],[StaffId],[StaffCommissionerId],[IsMultiLevel],[LevelNum],[ParentId]
            ,[Parent],[AccountType],[LogisticsCompanys],[PaymentMethod],[PayMethod],[DistributionMemberId],[HeadImg])
            SELECT NEWID(), CustomerData.[ManufacturersId],[CustomerName],[CustomeCode],[Province],[City],[Area],[Address],[Zipcode],[CompanyPhone],[Fax],[SignedBeginTime],[SignedEndTime]
            ,[LinkmanName],[Position],[LinkmanPhone],[Email],[QQ],[Remark],[Account] + '-Share',[Password],[BankAccountName],[BankName],[BankAccount],[InvoiceTitle],[TaxpayerCode]
            ,[CreateTime], 1, 0, 0, (CASE share.Value WHEN 'True' THEN levelprice.Value ELSE ISNULL(Leveldata.Id,0) END),[WarehouseId], 0, '00000000-0000-0000-0000-000000000000','00000000-0000-0000-0000-000000000000', 0,[LevelNum] + 1,[CustomerData].Id,
            [Parent], {0},'',[PaymentMethod], '00000000-0000-0000-0000-000000000000', 0,[HeadImg]
                FROM[dbo].[CustomerData]
                LEFT JOIN Leveldata on Leveldata.ManufacturersId = CustomerData.Id AND Name = '默认级别'
                LEFT JOIN SystemSetting share ON share.CustomerId = CustomerData.Id AND share.Code='{2}'
				LEFT JOIN SystemSetting levelprice ON levelprice.CustomerId=CustomerData.Id AND levelprice.Code='{3}'
                where CustomerData.Id = '{1}' and Not Exists (SELECT 1 FROM CustomerData WHERE ParentId='{1}' AND Release=1 AND AccountType={0})", (int)AccountType.Affiliate, customerId, "AllowShare", "ProductLevelPrice");


            // True only when a row was inserted. Zero rows, because a share account is already
            // present or the customer id matched nothing, gives false.
            if (ExecuteSqlTran(trans, insertsql) > 0)
            {
                result = true;
            }

            return result;
        }
        /// <summary>
        /// 添加认证收款信息
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="cuModel"></param>
        /// <returns></returns>
        public bool AddWxSmallPayAuthInfo(Guid manufacturersId, BraveRel.Model.CustomerData cuModel)
        {
            // Acts only when cuModel is given and the manufacturer has the WxSmallBusiness module;
            // otherwise it returns false. An existing pay-auth record keyed by the customer id is
            // updated; otherwise one is created in the default state with both auth times at
            // TimeHelper.SqlMinTime. Either way, shop name and contact fields are refreshed from
            // cuModel and IsMultiLevel is set to true.
            if (cuModel != null)
            {
                var wxspDal = new WxSmallPayAuthDal();
                var accDal = new AccountDal();
                var wxssDal = new WXSmallShopInfoDal(_dbName);
                bool nsCheckPower = accDal.NonStandardCheckPower(manufacturersId, (int)BraveRel.Comm.Transform.TransModuleTypeControl.WxSmallBusiness);
                if (nsCheckPower)
                {
                    var cusid = cuModel.Id;
                    // A customer without shop info gets an empty model instead of null, so the
                    // ShopName copy below does not throw.
                    var wxssInfo = wxssDal.GetModelDB("ShopName", string.Format("CustomerId = '{0}'", cusid)) ?? new BraveRel.Model.WXSmallShopInfo();
                    var manu = accDal.GetManufacturers(manufacturersId) ?? new BraveRel.Model.Manufacturers();

                    // isAdd chooses between Add and Update at the end, so an existing record keeps
                    // its state, creation time and auth times.
                    bool isAdd = false;
                    var wxspModel = wxspDal.GetModel(cuModel.Id);
                    if (wxspModel == null)
                    {
                        isAdd = true;
                        wxspModel = new BraveRel.Model.WxSmallPayAuth()
                        {
                            ID = cuModel.Id,
                            ManufacturersId = cuModel.ManufacturersId,
                            ParentId = cuModel.ParentId,
                            State = (int)WxSmallPayAuthState.Default,
                            PayChannelState = (int)WxSmallPayAuthState.Default,
                            IsFirstAuth = true,
                            AuthBeginTime = TimeHelper.SqlMinTime,
                            AuthEndTime = TimeHelper.SqlMinTime,
                            CreateTime = DateTime.Now
                        };
                    }
                    // These fields are overwritten on every call, whether the record is new or
                    // existing.
                    wxspModel.ShopName = wxssInfo.ShopName;
                    wxspModel.IsMultiLevel = true;
                    wxspModel.StaffId = cuModel.StaffId;
                    wxspModel.LevelNum = cuModel.LevelNum;
                    wxspModel.CustomerName = cuModel.CustomerName;
                    wxspModel.LinkmanName = cuModel.LinkmanName;
                    wxspModel.LinkmanPhone = cuModel.LinkmanPhone;
                    if (isAdd)
                    {
                        return wxspDal.Add(wxspModel);
                    }
                    else
                    {
                        return wxspDal.Update(wxspModel);
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 更新客户主账号密码
        /// </summary>
        /// <param name="id">客户ID</param>
        /// <param name="newPassword">新密码</param>
        /// <returns></returns>
        public bool UpdatePawwword(Guid id, string newPassword)
        {
            // All password writes share one transaction. The method returns false on the first
            // UPDATE that matches no row or on any exception, and true after the commit.
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // Read before any write. If no customer is found and null comes back, the
                        // property access below throws and the method returns false after rolling
                        // back.
                        BraveRel.Model.CustomerData cust = GetModel(id);
                        // SqlText doubles quotes in the new password before it goes into the
                        // literal. An UPDATE that matches no row makes Update return false, which
                        // rolls back and ends the method.
                        if (!Update(string.Format("[password]='{0}'", SqlText(newPassword)), string.Format("[Id]='{0}'", id), sqlTran))
                        {
                            sqlTran.Rollback();
                            return false;
                        }

                        // A share account is an Affiliate whose Account ends with "-share" in any
                        // letter case. It also changes its parent's password, keeping the pair in
                        // step, and a failure there rolls back both.
                        if (cust.AccountType == (int)AccountType.Affiliate && cust.Account.ToLower().EndsWith("-share"))
                        {
                            if (!Update(string.Format("[password]='{0}'", SqlText(newPassword)), string.Format("[Id]='{0}'", cust.ParentId), sqlTran))
                            {
                                sqlTran.Rollback();
                                return false;
                            }
                        }
                        else if (cust.StaffAccount != new Guid() && cust.Account.ToLower().EndsWith("-staff"))
                        {
                            var staffDal = new StaffDataDal(this._dbName);
                            staffDal.Update(string.Format("[Password]='{0}'", SqlText(newPassword)), string.Format("[Id]='{0}' AND [Release]=1", cust.StaffAccount));
                        }
                        else
                        {
                            // Otherwise the account's own Affiliate children get the same
                            // password. The type value is written quoted and is compared with the
                            // column through SQL Server's conversion.
                            var whloc = string.Format("[ParentId]='{0}' AND AccountType='{1}'", id, (int)AccountType.Affiliate);
                            // Existence is checked on a plain CustomerData instance, not through
                            // this class's Exists override, so no AccountType range is added to
                            // whloc.
                            if (new CustomerData(this._dbName).Exists(whloc))
                            {
                                Update(string.Format("[password]='{0}'", SqlText(newPassword)), whloc, sqlTran);
                            }
                        }
                        // Reached after whichever branch ran; the children update's own result is
                        // not checked.
                        sqlTran.Commit();
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        sqlTran.Rollback();
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetCount(string where)
        {
            // Counts with COUNT(0). The exclusions of Sale and Guest types are added only when
            // where is non-empty, so an empty where counts every row. The result is parsed with
            // Transform.TransInt32 and stays 0 when no row comes back.
            int count = 0;
            StringBuilder strSql = new StringBuilder();

            strSql.Append("SELECT COUNT(0) FROM [CustomerData]");
            if (!string.IsNullOrEmpty(where))
            {
                strSql.AppendFormat("WHERE {0} AND [AccountType]!={1} AND [AccountType]!={2}", where, (int)AccountType.Sale, (int)AccountType.Guest);
            }

            DataSet dts = Query(strSql.ToString());
            if (dts.Tables != null && dts.Tables[0].Rows.Count > 0)
            {
                count = Transform.TransInt32(dts.Tables[0].Rows[0][0].ToString());
            }

            return count;
        }
        /// <summary>
        /// 按条件查询,分页
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页记录条数</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="Counts">输出总记录数</param>
        /// <returns>DataTable</returns>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Order matters: the AccountType range is appended before keyword filtering, then
                // the paged query runs against View_Customer_Area_Level. On error the result is
                // null with Counts set to 0.
                strWhere = appendWhere(strWhere);
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return GetListByPager("View_Customer_Area_Level", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 按条件查询
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <returns>DataTable</returns>
        public DataTable GetListByView(string strWhere, string orderBy)
        {
            try
            {
                // No keyword filtering here, unlike the paged overload. A null orderBy throws on
                // Trim, which the catch turns into a null result.
                strWhere = appendWhere(strWhere);

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select *  FROM View_Customer_Area_Level ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                if (orderBy.Trim() != "")
                {
                    strSql.Append(" order by  " + orderBy);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 按IDS获取实体列表
        /// </summary>
        public DataTable GetModelListByIds(string ids)
        {
            try
            {
                // ids is a comma-separated list of GUID strings that func_splitid splits in the
                // database. Each piece is converted to uniqueidentifier, so one malformed piece
                // fails the query and the catch returns null. The result has one row for each
                // listed id found in CustomerData. Null or empty ids gives null, not an empty
                // table.
                if (!string.IsNullOrEmpty(ids))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.AppendFormat("select CustomerData.* from CustomerData " +
                        " inner join dbo.[func_splitid]('{0}', ',') cusid " +
                        " on convert(uniqueidentifier, cusid.Id) = CustomerData.Id ", SqlText(ids));
                    return Query(strSql.ToString()).Tables[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 按IDS获取已生成过订单的客户实体列表
        /// </summary>
        public DataTable GetExistsOrderCustomerListByIds(string ids)
        {
            try
            {
                // Same id splitting and quote escaping, narrowed to customers that have at least
                // one OrderData row.
                if (!string.IsNullOrEmpty(ids))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.AppendFormat(" select CustomerData.* from CustomerData");
                    strSql.AppendFormat(" inner join dbo.[func_splitid]('{0}', ',') cusid", SqlText(ids));
                    strSql.AppendFormat(" on convert(uniqueidentifier, cusid.Id) = CustomerData.Id");
                    strSql.AppendFormat(" where Exists (select 1 from OrderData where OrderData.CustomerId = CustomerData.Id) ");
                    return Query(strSql.ToString()).Tables[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 级联查询客户列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetViewList(string strWhere)
        {
            try
            {
                // Despite its name, strWhere is run as a complete SQL statement, not a condition.
                // Null is returned both for an empty result and on error.
                DataSet ds = Query(strWhere);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 按条件查询,分页,过滤客户修改过的密码显示
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页记录条数</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="Counts">输出总记录数</param>
        /// <returns>DataTable</returns>
        public DataTable GetListFilterView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // appendFilterWhere limits a non-empty condition to AccountType 0 to 2, but an
                // empty one to 0 to 3. No keyword filtering happens here.
                strWhere = appendFilterWhere(strWhere);
                return GetListByPager("View_Customer_Area_Level", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 创建客户后，插入该客户指定的城市、各类默认记录【注意：调用该函数，请确保客户的主账号信息已生成！！】
        /// 该函数返回是否执行成功
        /// </summary>
        /// <param name="manufacturersId">厂商Id</param>
        /// <param name="affidataId">推广数据Id（可用于取得客户Id）</param>
        /// <param name="customerId">客户Id</param>
        public bool InsertAccountDefaultRecords(Guid manufacturersId, Guid affidataId, Guid customerId, SqlTransaction trans)
        {
            // Runs Proc_InsertAccountDefaultRecords with the manufacturer, the QuarazoDataId
            // value, the customer, the Guest account type value and the MD5 form of the default
            // password. The result is true whenever the call does not throw, whatever the
            // procedure returns.
            try
            {
                SqlParameter[] parameters = { 
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,100),
                    new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,100),
                    new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,100),
                    new SqlParameter("@GuestAccountType",SqlDbType.Int,100),
                    new SqlParameter("@GuestPassWord",SqlDbType.NVarChar,200)};
                parameters[0].Value = manufacturersId;
                parameters[1].Value = affidataId;
                parameters[2].Value = customerId;
                parameters[3].Value = (int)AccountType.Guest;
                parameters[4].Value = MD5encryption.MD5("123456");//默认密码123456
                RunProcedureOutDataSet("Proc_InsertAccountDefaultRecords", parameters);
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 创建客户后，插入该客户指定的城市、各类默认记录【注意：调用该函数，请确保客户的主账号信息已生成！！】
        /// 该函数返回执行后的提示信息
        /// </summary>
        /// <param name="manufacturersId">厂商Id</param>
        /// <param name="affidataId">推广数据Id（可用于取得客户Id）</param>
        /// <param name="customerId">客户Id</param>
        /// <returns>和执行相关的返回信息</returns>
        public DataTable InsertAccountDefaultRecords(Guid manufacturersId, Guid affidataId, Guid customerId)
        {
            // Same procedure and parameters as the overload above, but it returns the procedure's
            // first result table. On error it returns an empty DataTable rather than null.
            try
            {
                SqlParameter[] parameters = { 
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,100),
                    new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,100),
                    new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,100),
                    new SqlParameter("@GuestAccountType",SqlDbType.Int,100),
                    new SqlParameter("@GuestPassWord",SqlDbType.NVarChar,200)};
                parameters[0].Value = manufacturersId;
                parameters[1].Value = affidataId;
                parameters[2].Value = customerId;
                parameters[3].Value = (int)AccountType.Guest;
                parameters[4].Value = MD5encryption.MD5("123456");//默认密码123456
                return RunProcedureOutDataSet("Proc_InsertAccountDefaultRecords", parameters).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return new DataTable();
            }
        }

        /// <summary>
        /// 获取多级推广的所有上级IDS 数组
        /// </summary>
        /// <param name="affidataId">当前推广用户ID</param>
        /// <returns></returns>
        public IList<Guid> GetMultiLevelParentIdList(Guid affidataId)
        {
            // Parses the text from GetMultiLevelParentIds: single quotes are stripped, the text is
            // split on commas, and only pieces that Transform.TransGuid turns into a non-empty
            // Guid are kept. For example, 'G1','','G2' gives G1 and G2 in that order; an empty or
            // null result gives an empty list.
            IList<Guid> parentIds = new List<Guid>();
            string ids = GetMultiLevelParentIds(affidataId);
            if (string.IsNullOrEmpty(ids))
            {
                return parentIds;
            }
            string[] splitIds = ids.Replace("'", "").Split(',');
            foreach (string siteId in splitIds)
            {
                // Pieces that fail to parse come back as Guid.Empty and are dropped here rather
                // than raising an error.
                if (Transform.TransGuid(siteId) != Guid.Empty)
                {
                    parentIds.Add(Transform.TransGuid(siteId));
                }
            }
            return parentIds;
        }
        /// <summary>
        /// 获取多级推广的所有上级IDS
        /// </summary>
        /// <param name="affidataId">当前推广用户ID</param>
        /// <returns></returns>
        public string GetMultiLevelParentIds(Guid affidataId)
        {
            // Returns the scalar from fun_GetMultiLevelId as text, unchanged, quotes included. A
            // null result becomes "", and a database NULL also becomes "" through DBNull.ToString.
            IList<Guid> parentIds = new List<Guid>();
            string sql = string.Format("select [dbo].[fun_GetMultiLevelId]('{0}')", affidataId);
            object obj = GetSingle(sql);
            if (obj == null)
            {
                return "";
            }
            else
            {
                return obj.ToString();
            }
        }

        /// <summary>
        /// 获取多级推广的所有下级IDS 数组
        /// </summary>
        /// <param name="affidataId">当前推广用户ID</param>
        /// <returns></returns>
        public IList<Guid> GetMultiLevelLowerIdList(Guid affidataId)
        {
            // Same parsing as GetMultiLevelParentIdList, applied to the descendant ids from
            // GetMultiLevelLowerIds.
            IList<Guid> LowerIds = new List<Guid>();//返回存储的客户列表
            string ids = GetMultiLevelLowerIds(affidataId);
            if (string.IsNullOrEmpty(ids))
            {
                return LowerIds;
            }

            string[] splitIds = ids.Replace("'", "").Split(',');
            foreach (string siteId in splitIds)
            {
                if (Transform.TransGuid(siteId) != Guid.Empty)
                {
                    LowerIds.Add(Transform.TransGuid(siteId));
                }
            }
            return LowerIds;
        }
        /// <summary>
        /// 获取多级推广的所有下级IDS
        /// </summary>
        /// <param name="affidataId">当前推广用户ID</param>
        /// <returns></returns>
        public string GetMultiLevelLowerIds(Guid affidataId)
        {
            IList<Guid> parentIds = new List<Guid>();
            // Scalar from fun_GetLowerMultiLevelId. A null or NULL result becomes "", otherwise
            // the text is returned unchanged so it can be placed inside an SQL IN list.
            string sql = string.Format("select [dbo].[fun_GetLowerMultiLevelId]('{0}')", affidataId);
            object obj = GetSingle(sql);
            if (obj == null)
            {
                return "";
            }
            else
            {
                return obj.ToString();
            }
        }
        /// <summary>
        /// 在该客户下，是否还能新建下级客户
        /// </summary>
        public bool IsHaveNextLevelCus(Guid manufacturersId, Guid affidataId)
        {
            // True means the depth limit is reached, not that another level may be added. When
            // both ids are equal, it checks whether any multi-level customer at LevelNum 3 exists.
            // Otherwise, for a multi-level customer at level n, it checks whether one of its
            // descendants sits at level n+2; for example, n = 1 checks descendants at level 3.
            bool IsBeyond = false;

            if (manufacturersId == affidataId)
            {
                //判断是否存在开通多级且级数为3的客户
                IsBeyond = Exists(string.Format("IsMultiLevel=1 and LevelNum=3"));
            }
            else
            {
                // A missing customer, one with an empty id or one that is not multi-level leaves
                // the result false.
                BraveRel.Model.CustomerData model = GetModel(affidataId);
                if (model != null && model.Id != Guid.Empty && model.IsMultiLevel)
                {
                    // Goes through this class's Exists, so the AccountType range is added. With no
                    // descendants the IN list is empty, the SQL fails and Exists returns false.
                    IsBeyond = Exists(string.Format("IsMultiLevel=1 and LevelNum={0} and Id in({1})", model.LevelNum + 2, GetMultiLevelLowerIds(model.Id)));
                }
            }

            return IsBeyond;
        }
        /// <summary>
        /// 获取用户下客户不含当前客户已配置的多级客户帐号总数
        /// </summary>
        /// <param name="affidataId">上级Id</param>
        /// <param name="customerId">当前客户Id</param>
        /// <returns></returns>
        public DataTable GetAssignedMultiAccountCount(Guid affidataId, Guid customerId)
        {
            // Sums MaxMultiAccountCount from the account manager table for the direct children of
            // affidataId that match all of these: released, unbanned, multi-level, AccountType 0
            // to 2, not on a level coded 'distribution', and not customerId. With no matching
            // children the SUM returns a single NULL row.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT Sum(ISNULL(AM.MaxMultiAccountCount,0)) AS AssignedSumCount FROM (");
                strSql.Append(string.Format("SELECT ID,ManufacturersId,ParentId,IsMultiLevel  FROM CustomerData WHERE ParentId = '{0}' ", affidataId));
                strSql.Append(" and [IsBan]=0 and [Release]=1 and IsMultiLevel = 1 and (AccountType between 0 and 2) ");
                strSql.Append(" and Not Exists (SELECT 1 FROM LevelData WHERE LevelData.Id=LevelId AND LevelCode='distribution') ");
                strSql.Append(string.Format("and Id <> '{0}' ", customerId));
                strSql.Append(" ) as CU ");
                strSql.Append(" LEFT JOIN [WelleLixDB_Sys].[dbo].[AccountManager] AM ON CU.Id = AM.Id ");
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取用户下客户已配置的账户数
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetCustomerAccountUsed(Guid affidataId, string strWhere)
        {
            try
            {
                // Only the id is bound as a parameter; strWhere is appended to the function query
                // as given.
                string strSql = "select * from [dbo].[func_subCustomer](@QuarazoID)";
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql = strSql + " where " + strWhere;
                }

                SqlParameter[] parameters = { 
					new SqlParameter("@QuarazoID",SqlDbType.UniqueIdentifier,100)};
                parameters[0].Value = affidataId;
                return Query(strSql, parameters).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取客户已配置的多级客户账户数
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetCustomerMultiAccountUsed(Guid affidataId, string strWhere)
        {
            try
            {
                try
                {
                    // Same pattern as GetCustomerAccountUsed, over func_subMultiCustomer.
                    string strSql = "select * from [dbo].[func_subMultiCustomer](@QuarazoID)";
                    if (!string.IsNullOrEmpty(strWhere))
                    {
                        strSql = strSql + " where " + strWhere;
                    }

                    SqlParameter[] parameters = { 
					new SqlParameter("@QuarazoID",SqlDbType.UniqueIdentifier,100)};
                    parameters[0].Value = affidataId;
                    return Query(strSql, parameters).Tables[0];
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                    return null;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取当前厂家下非多级的客户账户总数
        /// </summary>
        public DataTable GetCustomerAccountUsedN(Guid manuId)
        {
            try
            {
                // appendFilterWhere is applied to a whole statement here. Because the text is
                // non-empty, " and (AccountType between 0 and 2)" is appended and lands at the end
                // of the WHERE clause. The rows returned are direct children of manuId that are
                // released, unbanned and not multi-level, have a non-empty account, are not on a
                // 'distribution' level and are of AccountType 0 to 2.
                string strSql = string.Format("select Id from CustomerData where [IsBan]=0 and [Release]=1 AND ParentId='{0}' AND IsMultiLevel=0 AND Account<>''AND Not Exists (SELECT 1 FROM LevelData WHERE LevelData.Id=LevelId AND LevelCode='distribution') ", manuId);
                strSql = appendFilterWhere(strSql);
                return Query(strSql).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取客户账户管理列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetCustomerAccountList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The 0 to 2 range is added, then keyword filtering runs, then the paged query
                // runs over View_CustomerAccountList.
                strWhere = appendFilterWhere(strWhere);
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return GetListByPager("View_CustomerAccountList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 判断一个客户是否是当前客户资源库的新客户(含本地和云端)
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public bool IsNewCustomer(Guid customerId)
        {
            // A customer is new when it has no order whose OrderSource is in the listed set or is
            // null. Orders with any other source do not count against it.
            orderDal = new OrderDataDal(this._dbName);
            return !orderDal.Exists(string.Format("CustomerId='{0}' and(OrderSource in(1, 3, 5, 6, 8, 10) or OrderSource is null)", customerId));
        }
        /// <summary>
        /// 企业帐户部分代理列表
        /// </summary>
        public DataTable PartAgencyList(Guid manufacturersId, Guid quarazoDataId, bool isShowSon, string attributionAreaIds, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                //存储过程参数
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                // Everything is handed to Proc_Customer_PartAgencyList. Ids and paging values go
                // in as strings, and @Counts is marked Output so RunProcedure can return the total
                // through Counts. Only wheres is keyword-filtered; attributionAreaIds and orderBy
                // go in unchanged.
                SqlParameter[] parameters ={
					new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
					new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
					new SqlParameter("@IsShowSon", SqlDbType.Bit,2),
                    new SqlParameter("@AttributionAreaIds",SqlDbType.VarChar,1000000),
					new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
					new SqlParameter("@OrderByFld",SqlDbType.VarChar,500),
					new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
					new SqlParameter("@pageSize",SqlDbType.VarChar,50),
					new SqlParameter("@Counts",SqlDbType.Int)
				};
                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = quarazoDataId.ToString();
                parameters[2].Value = isShowSon;
                parameters[3].Value = attributionAreaIds;
                parameters[4].Value = wheres;
                parameters[5].Value = orderBy;
                parameters[6].Value = pageIndex;
                parameters[7].Value = pageSize;
                parameters[8].Direction = ParameterDirection.Output;
                return RunProcedure("Proc_Customer_PartAgencyList", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// [销售管理]除厂商客户外的员工账号
        /// </summary>
        public DataTable GetStaffCustomerList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Keyword filtering only; no AccountType range is added for
                // View_CustomerStaffList.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return GetListByPager("View_CustomerStaffList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 通过编辑子账号，更新子账号的信息，也可以更新客户主账号
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool UpdateSmallAccount(BraveRel.Model.CustomerData item)
        {
            // Two cases. If item is multi-level or already has an Affiliate child whose Account
            // ends with "-share", item's fields and password are written to that child and its
            // Account becomes item.Account plus "-Share". If instead item is itself such a share
            // account, its fields are written to its parent when the parent is multi-level. Item's
            // own row is not updated, and any other item writes nothing and returns true.
            try
            {
                string setAtrSql = "";
                string where = "";
                //多级客户的账号更改
                if (item.IsMultiLevel || new CustomerData(this._dbName).Exists(string.Format("ParentId='{0}' AND AccountType={1} and Account like '%-share'", item.Id, (int)AccountType.Affiliate)))
                {
                    // SqlText doubles quotes in each value before it is placed in the quoted
                    // literals.
                    setAtrSql = string.Format("[CustomerName]='{0}',[CustomeCode]='{1}',[Province]='{2}',[City]='{3}',[Area]='{4}',[Address]='{5}',\r\n                    [Zipcode]='{6}',[CompanyPhone]='{7}',[Fax]='{8}',[LinkmanName]='{9}',[Email]='{10}',[QQ]='{11}',\r\n                    [Remark]='{12}',[HeadImg]='{13}',Account='{14}-Share',Password='{15}',[Position]='{16}',[LinkmanPhone]='{17}'",
                        SqlText(item.CustomerName), SqlText(item.CustomeCode), SqlText(item.Province), SqlText(item.City), SqlText(item.Area), SqlText(item.Address), SqlText(item.Zipcode), SqlText(item.CompanyPhone), SqlText(item.Fax), SqlText(item.LinkmanName), SqlText(item.Email), SqlText(item.Qq), SqlText(item.Remark), SqlText(item.HeadImg), SqlText(item.Account), SqlText(item.Password), SqlText(item.Position), SqlText(item.LinkmanPhone));

                    where = string.Format("ParentId='{0}' AND AccountType={1} and Account like '%-share'", item.Id, (int)AccountType.Affiliate);

                    // Rows are read before the update so the first one serves as the old snapshot
                    // for TGRCustomerUpdate, compared with a fresh GetModel taken after the
                    // update.
                    IList<BraveRel.Model.CustomerData> listAccountData = DataTableHelper.DataTableToList<BraveRel.Model.CustomerData>(GetContainGuestList(where));

                    // The update runs whether or not the read above found a child, and its bool is
                    // what the method returns.
                    bool b = Update(setAtrSql, where);
                    //只有一个账户才进行操作AccountManager
                    if (listAccountData != null && listAccountData.Count > 0)
                    {
                        BraveRel.Model.CustomerData NewcustomerMc = GetModel(listAccountData[0].Id);
                        TGRCustomerUpdate(listAccountData[0], NewcustomerMc);
                    }
                    return b;
                }
                else if (item.Account.ToLower().EndsWith("-share") && item.AccountType == (int)AccountType.Affiliate)//如果是客户多级帐号分享，
                {
                    // The format string skips {14}, so item.Account is passed but not used and the
                    // parent's Account is left as it was.
                    setAtrSql = string.Format("[CustomerName]='{0}',[CustomeCode]='{1}',[Province]='{2}',[City]='{3}',[Area]='{4}',[Address]='{5}',\r\n                    [Zipcode]='{6}',[CompanyPhone]='{7}',[Fax]='{8}',[LinkmanName]='{9}',[Email]='{10}',[QQ]='{11}',\r\n                    [Remark]='{12}',[HeadImg]='{13}',Password='{15}',[Position]='{16}',[LinkmanPhone]='{17}'",
                        SqlText(item.CustomerName), SqlText(item.CustomeCode), SqlText(item.Province), SqlText(item.City), SqlText(item.Area), SqlText(item.Address), SqlText(item.Zipcode), SqlText(item.CompanyPhone), SqlText(item.Fax), SqlText(item.LinkmanName), SqlText(item.Email), SqlText(item.Qq), SqlText(item.Remark), SqlText(item.HeadImg), SqlText(item.Account), SqlText(item.Password), SqlText(item.Position), SqlText(item.LinkmanPhone));

                    where = string.Format("Id='{0}' AND IsMultilevel=1", item.ParentId);
                    IList<BraveRel.Model.CustomerData> listAccountData = DataTableHelper.DataTableToList<BraveRel.Model.CustomerData>(GetContainGuestList(where));
                    bool b = Update(setAtrSql, where);
                    //只有一个账户才进行操作AccountManager
                    if (listAccountData != null && listAccountData.Count > 0)
                    {
                        BraveRel.Model.CustomerData NewcustomerMc = GetModel(listAccountData[0].Id);
                        TGRCustomerUpdate(listAccountData[0], NewcustomerMc);
                    }
                    return b;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            // Reached only when neither branch applies.
            return true;
        }
        /// <summary>
        /// 获取已上传产品并存在代理商的厂商
        /// </summary>
        /// <returns></returns>
        public DataTable GetUploadProductMFAgency()
        {
            try
            {
                // For each customer with released products whose CustomerId differs from
                // ManufacturersId, counts those products and takes the earliest CreateTime. The
                // join keeps only customers whose ParentId equals their ManufacturersId.
                string strSql = @"SELECT AC.CustomerId Id, AC.AgencyProductCount, AC.MinCreateTime, CU.ManufacturersId, CU.ParentId, CU.CustomerName FROM 
	                        (
		                        SELECT CustomerId, Count(1) AS AgencyProductCount, MIN(CreateTime) MinCreateTime FROM ProductData
		                        WHERE CustomerId <> ManufacturersId and [Release] = 1
		                        GROUP BY CustomerId
	                        ) AS AC INNER JOIN CustomerData CU ON CU.Id = AC.CustomerId AND CU.ParentId = CU.ManufacturersId";
                return Query(strSql).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
            
        }
        public bool MoveCustomer(long oldId, long newId)
        {
            try
            {
                // Moves every customer from one attribution area to another in one batch, with
                // both ids bound as parameters. The trigger tgr_customerAccountUpdate is disabled
                // around the UPDATE, so it does not fire for these rows. Returns true unless
                // ExecuteSql throws.
                SqlParameter[] parameters = {
					new SqlParameter("@oldId", SqlDbType.BigInt),
					new SqlParameter("@newId", SqlDbType.BigInt) };
                parameters[0].Value = oldId;
                parameters[1].Value = newId;
                StringBuilder strSql = new StringBuilder();
                strSql.Append("DISABLE TRIGGER tgr_customerAccountUpdate ON CustomerData ; ");
                strSql.Append(" UPDATE CustomerData SET AttributionAreaId=@newId WHERE AttributionAreaId=@oldId ; ");
                strSql.Append(" ENABLE TRIGGER tgr_customerAccountUpdate ON CustomerData ; ");
                this.ExecuteSql(strSql.ToString(), parameters);
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }




        /// <summary>
        /// 客户插入不为空时，自动添加到AccountManager
        /// </summary>
        /// <param name="customer"></param>
        /// <returns></returns>
        public bool TGRCustomerInser(BraveRel.Model.CustomerData customer)
        {
            // Adds an account manager record only when the customer has an account and
            // DBSetting.IsRdsDB reports the current DataBase. In every other case nothing is
            // written and true is returned. If a record already exists the result is false, so
            // false can also mean the record was already present.
            bool b = true;
            if (customer != null && !string.IsNullOrEmpty(customer.Account) && (new DBSetting()).IsRdsDB(DataBase))
            {
                accountDal = new AccountDal();
                systemsettingDal = new SystemSettingDal(this._dbName);
                try
                {
                    var cusModel = accountDal.GetAccountManager(customer.Id);
                    //如果为空，需要做一次插入
                    if (cusModel == null || cusModel.ID == default(System.Guid))
                    {
                        Guid manuId = customer.ManufacturersId;
                        Guid parentId = customer.ParentId;
                        //插入负责人的主账号，新建客户，自动创建账户
                        Int32 maxLevel = 0;
                        Int32 maxAccountCount = 0;
                        Int32 maxMulticount = 0;
                        var manufacturers = accountDal.GetManufacturers(manuId);
                        maxLevel = manufacturers != null ? manufacturers.MaxLevel : 0;
                        //插入子账号时，根据父账号取到对应的值
                        var accountPerantModel = accountDal.GetAccountManager(parentId);
                        maxAccountCount = accountPerantModel != null ? accountPerantModel.MaxAccountCount : 0;
                        maxMulticount = 0;
                        b = accountDal.AddAccountManager(new BraveRel.Model.AccountManager()
                        {
                            ID = customer.Id,
                            ManufacturersId = customer.ManufacturersId,
                            Account = customer.Account,
                            Password = customer.Password,
                            Type = (Int32)AccountType.Multi,
                            IsBan = customer.IsBan,
                            ParentId = customer.ParentId,
                            IsMultiLevel = customer.IsMultiLevel,
                            MaxAccountCount = maxAccountCount,
                            MaxMultiAccountCount = maxMulticount,
                            MaxLevel = maxLevel,
                            Phone = customer.LinkmanPhone
                        });
                    }
                    else
                    {
                        b = false;
                    }
                }
                catch (Exception ex)
                {
                    // Both a message and the exception are logged, and false is returned.
                    ExceptionHandler.HandleException(string.Format("新增客户信息触发器方法(数据库是Rds服务器时调用)失败"));
                    ExceptionHandler.HandleException(ex);
                    b = false;
                }
            }
            return b;
        }

        /// <summary>
        /// 修改客户信息
        /// </summary>
        /// <param name="oldcustomer"></param>
        /// <param name="newcustomer"></param>
        /// <returns></returns>
        public bool TGRCustomerUpdate(BraveRel.Model.CustomerData oldcustomer, BraveRel.Model.CustomerData newcustomer)
        {
            //在前面加上对WxSmallpayAuth 表的同步处理
            TGRCustomerUpdateWithAuth(oldcustomer, newcustomer);
            // The pay-auth sync above runs for any database type and its result does not affect b.
            // The account manager part runs only on an Rds database when both models are given. An
            // existing record gets MaxLevel re-read plus account, password, ban, parent,
            // multi-level flag and phone from newcustomer. A missing record is inserted through
            // TGRCustomerInser if the new row has an account.
            bool b = true;
            if (oldcustomer != null && newcustomer != null && (new DBSetting()).IsRdsDB(DataBase))
            {
                accountDal = new AccountDal();
                systemsettingDal = new SystemSettingDal(this._dbName);
                Guid manuId = newcustomer.ManufacturersId;
                Guid parentId = newcustomer.ParentId;
                try
                {
                    var cusModel = accountDal.GetAccountManager(newcustomer.Id);
                    if (cusModel != null && cusModel.ID != default(Guid))
                    {
                        //更新账号信息
                        var manufacturers = accountDal.GetManufacturers(manuId);
                        cusModel.MaxLevel = manufacturers != null ? manufacturers.MaxLevel : 0;
                        cusModel.Account = newcustomer.Account;
                        cusModel.Password = newcustomer.Password;
                        cusModel.IsBan = newcustomer.IsBan;
                        cusModel.ParentId = newcustomer.ParentId;
                        cusModel.IsMultiLevel = newcustomer.IsMultiLevel;
                        cusModel.Phone = newcustomer.LinkmanPhone;
                        // The result of this update becomes the method's result.
                        b = accountDal.UpdateAccountManager(cusModel);
                    }
                    else
                    {
                        //如果为空，需要做一次插入
                        if (!string.IsNullOrEmpty(newcustomer.Account))
                        {
                            b = TGRCustomerInser(newcustomer);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(string.Format("修改客户信息触发器方法(数据库是Rds服务器时调用)失败"));
                    ExceptionHandler.HandleException(ex);
                    b = false;
                }
            }
            return b;
        }

        /// <summary>
        /// 客户删除客户信息
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public bool TGRCustomerDelete(Guid customerId)
        {
            // Removes the account manager record only for a non-empty id on an Rds database;
            // otherwise returns true without touching anything.
            bool b = true;
            if (customerId != Guid.Empty && (new DBSetting()).IsRdsDB(DataBase))
            {
                accountDal = new AccountDal();
                return accountDal.DeleteAccountManager(customerId);
            }
            return b;
        }

        /// <summary>
        /// 客户删除客户信息
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public bool TGRCustomerDeleteByWhere(string where)
        {
            // Same guard, with the condition passed unchanged to DeleteAccountManagerByWhere.
            bool b = true;
            if (!string.IsNullOrEmpty(where) && (new DBSetting()).IsRdsDB(DataBase))
            {
                accountDal = new AccountDal();
                return accountDal.DeleteAccountManagerByWhere(where);
            }
            return b;
        }

        /// <summary>
        /// 客户个人资料，更新修改密码
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool TGRCustomerUpdatePassword(Guid customerId, string password)
        {
            // Writes the password, with single quotes doubled, to the account manager record. It
            // is skipped with a true result for an empty id, an empty password or a database that
            // is not Rds.
            bool b = true;
            if (customerId != Guid.Empty && !string.IsNullOrEmpty(password) && (new DBSetting()).IsRdsDB(DataBase))
            {
                accountDal = new AccountDal();
                return accountDal.UpdateAccountManager(string.Format("Password='{0}'", SqlText(password)), string.Format("Id='{0}'", customerId));
            }
            return b;
        }

        /// <summary>
        /// 修改微商城订代订付功能的认证付款信息中的客户账号在产品库的信息
        /// </summary>
        /// <param name="oldcustomer"></param>
        /// <param name="newcustomer"></param>
        /// <returns></returns>
        public bool TGRCustomerUpdateWithAuth(BraveRel.Model.CustomerData oldcustomer, BraveRel.Model.CustomerData newcustomer)
        {
            // Compares staff, parent, multi-level flag, name, phone and contact name against the
            // customer's pay-auth record and writes only when one differs. No record means nothing
            // to do, and the result is true. A null string on the stored record makes Equals
            // throw, which is logged and gives false.
            bool b = true;
            if (oldcustomer != null && newcustomer != null)
            {
                try
                {
                    var authDal = new WxSmallPayAuthDal();
                    var wxParModel = authDal.GetModel(newcustomer.Id);
                    if (wxParModel != null && wxParModel.ID != default(Guid))
                    {
                        //如果找到wxpara表的记录
                        bool hasUpdate = false;
                        if (wxParModel.StaffId != newcustomer.StaffId) { hasUpdate = true; wxParModel.StaffId = newcustomer.StaffId; }
                        if (wxParModel.ParentId != newcustomer.ParentId) { hasUpdate = true; wxParModel.ParentId = newcustomer.ParentId; }
                        if (wxParModel.IsMultiLevel != newcustomer.IsMultiLevel) { hasUpdate = true; wxParModel.IsMultiLevel = newcustomer.IsMultiLevel; }
                        if (!wxParModel.CustomerName.Equals(newcustomer.CustomerName)) { hasUpdate = true; wxParModel.CustomerName = newcustomer.CustomerName; }
                        if (!wxParModel.LinkmanPhone.Equals(newcustomer.LinkmanPhone)) { hasUpdate = true; wxParModel.LinkmanPhone = newcustomer.LinkmanPhone; }
                        if (!wxParModel.LinkmanName.Equals(newcustomer.LinkmanName)) { hasUpdate = true; wxParModel.LinkmanName = newcustomer.LinkmanName; }
                        if (hasUpdate)
                        {
                            b = authDal.Update(wxParModel);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(string.Format("修改客户信息同步到WxSmallPayAuth表失败"));
                    ExceptionHandler.HandleException(ex);
                    b = false;
                }
            }
            return b;
        }

        /// <summary>
        /// 写入客户操作日志(开关：XML里字段为CustomerLog的设置，查询通过UDenDB_Sys数据库的功能监控查看)
        /// </summary>
        /// <param name="systemUser">系统用户Account</param>
        /// <param name="oldcustomer">旧客户model</param>
        /// <param name="newcustomer">新客户model</param>
        /// <returns></returns>
        public void AddCustomerLog(string systemUser, BraveRel.Model.CustomerData oldcustomer, BraveRel.Model.CustomerData newcustomer)
        {
            // Hands the work to Task.Run and returns at once. The catch here covers only starting
            // the task; errors inside AddCustomerLogBase are handled there. _dbName is filled
            // first because the log DAL is built from it on the worker thread.
            if (string.IsNullOrEmpty(_dbName))
            {
                _dbName = companyDal.DataBase;
            }

            try
            {
                //这里为处理设置异步执行
                Task.Run(() =>
                {
                    AddCustomerLogBase(systemUser, oldcustomer, newcustomer);
                });
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 写入客户操作日志(开关：XML里字段为CustomerLog的设置，查询通过UDenDB_Sys数据库的功能监控查看)
        /// </summary>
        /// <param name="systemUser">系统用户Account</param>
        /// <param name="manuId">厂商Id</param>
        /// <param name="affidataId">推广人Id</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="behavior">行为</param>
        /// <param name="remark">备注</param>
        /// <returns></returns>
        public void AddCustomerLog(string systemUser, Guid manuId, Guid affidataId, Guid customerId, string behavior, string remark)
        {
            // Same as the other overload, with behavior and remark supplied by the caller.
            if (string.IsNullOrEmpty(_dbName))
            {
                _dbName = companyDal.DataBase;
            }

            try
            {
                //这里为处理设置异步执行
                Task.Run(() =>
                {
                    AddCustomerLogBase(systemUser, manuId, affidataId, customerId, behavior, remark);
                });
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 写入客户操作日志
        /// </summary>
        private bool AddCustomerLogBase(string systemUser, BraveRel.Model.CustomerData oldcustomer, BraveRel.Model.CustomerData newcustomer)
        {
            // Logs only when IsBan or IsMultiLevel changed; when both changed, only the ban change
            // is recorded. For example, IsBan going from false to true gives behavior OpenBan with
            // remark 禁用. newcustomer.ParentId is passed as affidataId. No change returns true.
            bool b = true;
            if (oldcustomer != null && newcustomer != null)
            {
                try
                {
                    Guid manuId = newcustomer.ManufacturersId;
                    Guid parentId = newcustomer.ParentId;
                    if (newcustomer.IsBan != oldcustomer.IsBan || newcustomer.IsMultiLevel != oldcustomer.IsMultiLevel)
                    {
                        string remark = string.Empty;
                        string behavior = string.Empty;
                        if (newcustomer.IsBan != oldcustomer.IsBan)
                        {
                            behavior = newcustomer.IsBan ? "OpenBan" : "CancelBan";
                            remark = newcustomer.IsBan ? "禁用" : "启用";
                        }
                        else if (newcustomer.IsMultiLevel != oldcustomer.IsMultiLevel)
                        {
                            behavior = newcustomer.IsMultiLevel ? "OpenMultiLevel" : "CancelMultiLevel";
                            remark = newcustomer.IsMultiLevel ? "开通多级" : "取消多级";
                        }
                        b = AddCustomerLogBase(systemUser, manuId, parentId, newcustomer.Id, behavior, remark);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                    return false;
                }
            }
            return b;
        }

        /// <summary>
        /// 写入客户操作日志
        /// </summary>
        private bool AddCustomerLogBase(string systemUser, Guid manuId, Guid affidataId, Guid customerId, string behavior, string remark)
        {
            // Logging is switched on per manufacturer: the CustomerLog entry under utility and
            // SystemOpen in the config is read as a list of Guids, and only manufacturers in it
            // are logged; others return false. A row is added only when the customer has an
            // account manager record; otherwise nothing is written and true is returned.
            bool b = true;

            var customerlogopen = ConfigHelper.GetConfigGuidList("utility", "SystemOpen", "CustomerLog");
            if (customerlogopen.Count > 0 && customerlogopen.Contains(manuId))
            {
                if (customerId != Guid.Empty)
                {
                    customerLog CLDal = new customerLog(_dbName);
                    AccountDal accountDal = new AccountDal();
                    try
                    {
                        Guid parentId = affidataId;
                        var cusModel = accountDal.GetAccountManager(customerId);
                        if (cusModel != null && cusModel.ID != default(Guid))
                        {
                            //插入客户操作
                            BraveRel.Model.customerLog CustomerLogModel = new BraveRel.Model.customerLog()
                            {
                                Id = GetRandomId.CreateModelId(),
                                AffidataId = parentId,
                                CustomerId = customerId,
                                behavior = behavior,
                                CreateTime = DateTime.Now,
                                Creater = systemUser,
                                Remark = remark,
                                release = true
                            };
                            // The new row gets an id from GetRandomId.CreateModelId and is marked
                            // released.
                            b = CLDal.Add(CustomerLogModel);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
            else
            {
                b = false;
            }
            return b;
        }

        /// <summary>
        /// Adds the AccountType range through appendWhere, then hands the full count query to the
        /// base two-argument Exists with no parameters. Errors are logged and give false.
        /// </summary>
        public override bool Exists(string where)
        {
            try
            {
                where = appendWhere(where);
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from CustomerData");
                if (where.Trim() != "")
                    strSql.Append(" where " + where);
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }


        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public override int DeleteByWhere(string where)
        {
            // Delegates to the transactional overload with a null transaction.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public override int DeleteByWhere(string where, SqlTransaction tran)
        {
            // No AccountType range is added, so any matching row is removed, guest rows included.
            // An empty where leaves nothing after WHERE and the statement fails. Errors are logged
            // and returned as 0 instead of thrown, so a caller inside a transaction, such as
            // DeleteWithSeries, is not interrupted by a failure here.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from CustomerData ");
                strSql.Append(string.Format(" where {0} ", where));
                return ExecuteSqlTran(tran,strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public override bool Update(string setAttSql, string where)
        {
            // Delegates to the transactional overload with a null transaction.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public override bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // setAttSql and where go into the statement as given. The result is true only when at
            // least one row changed; errors are logged and reported as false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(string.Format("UPDATE CustomerData " +
                                 " SET {0} " +
                                " WHERE {1}",
                                 setAttSql, where));

                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return  true;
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
        /// 按条件查询，返回DataTable
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <returns>DataTable</returns>
        public override DataTable GetList(string strWhere)
        {
            // With an empty condition, the AccountType range alone becomes the WHERE clause.
            try
            {
                strWhere = appendWhere(strWhere);

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select *  FROM CustomerData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// Unlike GetList, no AccountType range is added, so rows of every account type come back;
        /// this is how guest and share rows are found. A null strWhere throws on Trim and yields
        /// null.
        /// </summary>
        public DataTable GetContainGuestList(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select *  FROM CustomerData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 按条件查询，返回DataTable,前 N行
        /// </summary>
        /// <param name="top">查询的条数</param>
        /// <param name="fileNames">指定显示的字段</param>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <returns>DataTable</returns>
        public override DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // A top of 0 or less leaves out TOP. fileNames is placed into the SELECT list as
            // given. A null orderBy throws and yields null.
            try
            {
                strWhere = appendWhere(strWhere);
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  CustomerData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                if (orderBy.Trim() != "")
                {
                    strSql.Append(" order by " + orderBy);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 按条件查询,分页
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页记录条数</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="Counts">输出总记录数</param>
        /// <returns>DataTable</returns>
        public override DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The range is appended by hand here, and the whole condition, range included, then
            // goes through keyword filtering.
            try
            {
                //查出所有员工客户
                if (string.IsNullOrEmpty(strWhere))
                {
                    strWhere = " (AccountType between 0 and 3) ";
                }
                else
                {
                    strWhere += " and (AccountType between 0 and 3) ";
                }

                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);  
                return GetListByPager("CustomerData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 按条件查询,分页
        /// </summary>
        /// <param name="fldName">显示列</param>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页记录条数</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="Counts">输出总记录数</param>
        /// <returns>DataTable</returns>
        public override DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Uses appendWhere but no keyword filtering, unlike the overload above.
                strWhere = appendWhere(strWhere);
                return GetListByPager("CustomerData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// where追加
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        private string appendWhere(string where)
        {
            // For example, "Release=1" becomes "Release=1 and (AccountType between 0 and 3)". The
            // caller's condition is not wrapped in parentheses, so with "a=1 or b=2" AND binds
            // tighter and the range applies only to b=2.
            string strWhere = "";
            if (string.IsNullOrEmpty(where) || string.IsNullOrEmpty(where.Trim()))
            {
                strWhere = "(AccountType between 0 and 3)";
            }
            else
            {
                strWhere = where + " and (AccountType between 0 and 3)";
            }
            return strWhere;
        }

        /// <summary>
        /// where追加
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        private string appendFilterWhere(string where)
        {
            // A non-empty condition gets AccountType 0 to 2, but an empty one gets 0 to 3. where
            // must not be null, because Trim is called on it directly.
            string strWhere = "";
            if (string.IsNullOrEmpty(where.Trim()))
            {
                strWhere = "(AccountType between 0 and 3)";
            }
            else
            {
                strWhere = where + " and (AccountType between 0 and 2)";
            }
            return strWhere;
        }

        /// <summary>
        /// 转义拼入SQL文本的值中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // For example, O'Neil becomes O''Neil, so the value stays inside a quoted SQL literal.
            // Null stays null, which string.Format writes as nothing, giving ''.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 支持事务
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <returns>IList<Model.Customer></returns>
        public IList<BraveRel.Model.CustomerData> GetList(string strWhere, SqlTransaction tran)
        {
            // Runs inside the given transaction through QueryTran, with no AccountType range. On
            // error the empty list is returned instead of null.
            IList<BraveRel.Model.CustomerData> list = new List<BraveRel.Model.CustomerData>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM CustomerData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                list = DataTableHelper.DataTableToList<BraveRel.Model.CustomerData>(QueryTran(strSql.ToString(), tran).Tables[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return list;
        }


        /// <summary>
        /// 支持事务
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public BraveRel.Model.CustomerData GetModel(Guid Id, SqlTransaction trans)
        {
            // A null transaction falls back to the base GetModel. Otherwise the method returns the
            // first row matching the id read inside the transaction, or null when none matches.
            if (trans == null)
            {
                return GetModel(Id);
            }
            IList<BraveRel.Model.CustomerData> list = GetList(string.Format("Id='{0}'", Id), trans);
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }
    }
}
