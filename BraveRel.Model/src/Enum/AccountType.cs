namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 账号类型（登录账号 Type：1厂商 2客户主账号 3员工 4分销/低端；客户 AccountType：1、2正式 3普通用户 4游客 6分享账号）
    /// </summary>
    public enum AccountType
    {
        SystemUser = 1,
        Manufacturers = 1,
        Manufactur = 1,
        ManagerPrivate = 1,
        Supplier = 1,
        supplier = 1,
        员工 = 3, // sign-in Type of staff (WelleLixWebService.SupplierAndPayment); StaffDataBll.CheckVisitPower's twin in CustomerDataBll has the manufacturer (1) at this case
        BusinessCustomer = 2,
        Customer = 2,
        customer = 2,
        ManagerPublic = 2,
        经销商 = 2,
        客户 = 2,
        GeneralUser = 3,
        Staff = 3,
        staff = 3,
        当前客户 = 5,
        ChildCustomer = 3,
        User = 3,
        LowCustomer = 4,
        multiLevel = 4,
        客服员工 = 4,
        ChildSupplier = 4,
        子客户 = 4,
        ManufacturerAccount = 1,
        Multi = 2, // two meanings: sign-in Type of a customer's row (CustomerDataDal.TGRCustomerInser) and CustomerData.AccountType of a multi-level customer (= SecondMarket)
        SingleMarket = 1,
        AgentAccount = 4, // two meanings: sign-in type of a multi-level parent (= LowCustomer, UpdateFormalCustomer) and CustomerData.AccountType 游客 (WXSmallShopInfoBll 申请开店)
        Trader = 2,
        SecondMarket = 2,
        Register = 3,
        TouristAccount = 3, // 游客账号转正 (WXSmallShopInfoBll): the registered user that CustomerDataBll's twin names GeneralUser
        Tourist = 4,
        TravelAccount = 3, // phone-registered user (SMSRegister, GetPhoneAccount): the customer lookups see AccountType 0-3 only
        Guest = 4,
        Affiliate = 6, // the "-Share" account (CustomerDataDal.AddShareAccount), = ShareAccount
        Applet = 5,
        ShowAccount = 5,
        SalesmanAccount = 2, // WXSmallShopInfoBll: may open a shop, as CustomerDataBll's twin lets BusinessCustomer
        SalesMan = 6,
        ShareAccount = 6,
        File = 6,
        Sale = 6,
        Store = 7,
        Project = 8,
        Terminal = 9
    }
}
