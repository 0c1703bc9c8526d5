namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 账号类型：登录类型（1厂商 2客户 3员工）与客户 AccountType（1正式 2经销 3普通 4游客/大众 5微信 6推广/分享），值同 AccountType
    /// Users: BraveRel.BLL/src/CouponBll.cs, BraveRel.WebService/src/CustomerOrderService.LogisticsTrackAndCustomerLists.cs, BraveRel.WebService/src/CustomerOrderService.asmx.cs, BraveRel.WebService/src/ProductService.SettingsAndSupplierDetail.cs, BraveRel.WebService/src/SystemService.cs
    /// </summary>
    public enum AccountTypeEnum
    {
        ManuAccount = 1,
        manufacturer = 1,
        /// <summary>
        /// 正式客户
        /// </summary>
        AccountType_Client = 1,
        Normal = 1,
        customer = 2,
        agency = 2,
        DistributorAccount = 2,
        DayMember = 2,
        staff = 3,
        Staff = 6, // CustomerOrderService.asmx: the "-share" account (= AccountType.ShareAccount)
        StaffAccount = 3,
        /// <summary>
        /// 普通客户
        /// </summary>
        Ordinary = 3,
        /// <summary>
        /// 大众/游客
        /// </summary>
        Masses = 4,
        AccountType_Online = 4,
        Wexin = 3, // "手机注册用户" (CustomerOrderService.asmx), = AccountType.TravelAccount
        /// <summary>
        /// 推广员
        /// </summary>
        AccountType_Promoter = 6
    }
}
