/*
 * Declares a public contract, so code outside this assembly may implement or call it. Every member
 * returns a string. Positions are passed as float longitude and latitude. Several members come in
 * parallel variants: the _Pub state queries take the same (mid, customerId) as their unsuffixed
 * counterparts. The shop-list members share five leading parameters, and GetShopListAll adds int
 * isLogin.
 */
namespace BraveRel.WebService
{
    public interface ISmallService
    {

        // 获取当前客户所有小程序(多渠道)
        string GetMuitlSmallAccount(string mid, string customerId);


        // 获取两家店的访问记录
        string GetTwoShopVisitList(string mid, string affidataId, string customerId, string wxOpenId, string shopId, float longitude, float latitude);


        // 小程序检查是否有提交门店审核
        string CheckWxSmallShopIsOpen(string mid, string customerId);

        // 小型提交审核（两版，弃用第一版）
        string SubmitWXSmallShopInfo(string mid, string customerId, string applyJson);


        // 小型提交审核（两版，第二版）
        string SubmitWXSmallShopInfoApply(string mid, string customerId, string applyJson);

        //保存小型门店数据
        string SaveWxSmallShopInfo(string mid, string customerId, string shopId, string applyJson);


        // 查询门店审核状态
        string GetWxSmallInfoAuditState(string mid, string customerId);

        // 查询门店审核申请数据
        string GetWxSmallInfoApply(string mid, string customerId);

        // 删除门店审核申请数据
        string DeleteWXSmallShopInfoApply(string mid, string customerId);


        // 小型门店是否展示审核成功弹窗
        string IsShowWXSmallShopInfoApplySuccessWarning(string mid, string customerId);

        // 获取微信支付申请是否过期
        string CheckSmallPayApplyOverdue(string mid, string customerId);

        /// <summary>
        /// Shares the (mid, customerId) parameters of CheckSmallPayApplyOverdue.
        /// </summary>
        string GetSmallPayApplyOverdueWarning(string mid, string customerId);

        //获取微信支付申请数据
        string GetWxSmallPayApply(string mid, string customerId);

        //小型门店获取微信支付申请状态 - 垫资回款
        string GetWxSmallPayApplyState(string mid, string customerId);

        //小型门店获取微信支付申请状态 - 公帐收款
        string GetWxSmallPayApplyState_Pub(string mid, string customerId);

        //小型门店获取是否已支付 - 垫资回款
        string GetWxSmallPayPaidState(string mid, string customerId);


        //小型门店获取是否已支付 - 公张收款
        string GetWxSmallPayPaidState_Pub(string mid, string customerId);


        //提交微信支付
        string SubmitWxSmallPayApply(string paramJson);


        // 获取微信支付申请文字提示
        string GetWxSmallShowText(string paramJson);

        // 获取微信支付是否开启
        string GetWxSmallOpenWxPay(string dbkey, string customerId);


        // 获取小程序门店数量
        string GetWxSmallShopShowCount(string parentManufacturesId, string manufacturersId);


        // 获取小程序版本
        string GetWxSmallVersionType(string manufacturersId);


        // 小型门店获取公司信息
        string GetComPanyInfo(string parentManufacturesId, string manufacturersId);



        //获取门店列表
        string GetShopList(string parentManufacturesId, string manufacturersId, float longitude, float latitude, int topShop);


        //获取门店列表(返回LogoUrl)
        string GetShopListWithLogo(string parentManufacturesId, string manufacturersId, float longitude, float latitude, int topShop);


        //获取门店列表(返回LogoUrl)
        string GetShopListAll(string parentManufacturesId, string manufacturersId, float longitude, float latitude, int topShop,int isLogin);


        //获取门店详情
        string GetShopInfo(string parentManufacturesId, string manufacturersId, string shopId);


        //获取门店加盟信息
        string GetJoinInfo(string manufacturersId, string shopId);


        // 小型门店获取访问记录
        string GetWxSmallShopVisitList(string mid, string cid, string wxOpenId, float longitude, float latitude, int pagesize, int pageindex, string accountId);


        // 小型门店增加访问记录
        string AddWxSmallShopVisitRecord(string mid, string cid, string accountId, string shopId, string wxOpenId, string type);


        //检查客户是否有门店访问记录
        string GetWxSmallShopIdLatest(string mid, string cid, string wxOpenId);


        /// <summary>
        /// orderField, orderType, pagesize and pageindex are four adjacent ints, so any positional
        /// mix-up among them compiles.
        /// </summary>
        string GetStaffCustomerList(string mid, string cid, string staffId, int orderField, int orderType, int pagesize, int pageindex);

        /// <summary>
        /// GetStaffCustomerSum and GetStaffCustomerCount take identical parameters and both return
        /// strings, so a numeric result has to be parsed by the caller.
        /// </summary>
        string GetStaffCustomerSum(string mid, string cid, string staffId);

        string GetStaffCustomerCount(string mid, string cid, string staffId);

        string DeleteUnBindCustomer(string mid, string cid, string customerId);
          /// <summary>
          /// pageSize comes before pageIndex, the same order as GetStaffCustomerList.
          /// </summary>
          string GetMatchShareData(string mid, string cid, string customerId, string id, int pageSize, int pageIndex);
    }
}
