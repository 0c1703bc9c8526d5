/*
 * Declares an internal contract for orders, payments, addresses, customers, stock, coupons and
 * distribution, and holds no state. Most members take a mid or dbkey-style string first. Most
 * return a string; a few return bool, int, decimal or a typed ReturnData. Nearly every argument is
 * a string, including amounts, dates, flags such as isCoo in GetCustomerPageList, and JSON
 * payloads. The compiler therefore cannot catch many argument-order mistakes. Nothing here fixes
 * an order in which members must be called; any sequencing comes from implementers and callers.
 */
namespace BraveRel.WebService
{
    /// <summary>
    /// Has no access modifier, so as a top-level type it defaults to internal, unlike ISmallService
    /// and IStatistics, which are declared public.
    /// </summary>
    interface ICustomerOrder
    {
        /// <summary>
        /// Leads with the mid and affidataId pair, as do the distribution-side members; most order
        /// and payment members lead with a dbkey-style string instead, so the interface does not
        /// use a single identifier scheme.
        /// </summary>
        string GetOrderExportTemplate(string mid, string affidataId, string orderId);

        string GetDisPosterSet(string mid, string affidataId, int distributionType);

        /// <summary>
        /// pageSize comes before pageIndex and both are int, so passing them positionally in the
        /// wrong order still compiles.
        /// </summary>
        string GetRechargeDepositRecord(string mid, string affidataId, string customerId, int pageSize, int pageIndex);

        /// <summary>
        /// CancelMultiLevel and UpdateMultiLevel have identical parameter lists (mid, affidataId,
        /// ids), so only the method name tells them apart; ids is one string even when it names
        /// several records.
        /// </summary>
        string CancelMultiLevel(string mid, string affidataId, string ids);

        string UpdateMultiLevel(string mid, string affidataId, string ids);

        /// <summary>
        /// cids is a single string, and verinfoJson carries structured data as text.
        /// </summary>
        string UpdateFormalCustomer(string mid, string cids, string systemUserId, string verinfoJson);

        /// <summary>
        /// The first parameter is spelled dkbey here. A call that uses named arguments through this
        /// interface must use this exact spelling, whatever name an implementing method gives it.
        /// </summary>
        string IsUnloadingCharge(string dkbey, string orderId, int operation, string manufacturersId);

        string ResetCustomerPwd(string mid, string systemUserId, string newPwd);

        /// <summary>
        /// Reports its outcome as a bool, while the neighbouring update members return strings.
        /// </summary>
        bool UpdateAddressIsDefulat(string dbkey, string addressId);

        /// <summary>
        /// Takes isSupplier together with sysUserId and userType, a trio that recurs in OrderPay,
        /// UpdateOrder and CancelOrder. The contract does not tie these values to each other, so
        /// each caller supplies all three.
        /// </summary>
        string UpdateLogOuptState(string dbkey, string logId, bool isSupplier, string sysUserId, int userType);

        /// <summary>
        /// Returns a typed BraveRel.Model.ReturnData, unlike the string results of the other
        /// password call ResetCustomerPwd.
        /// </summary>
        BraveRel.Model.ReturnData RePassword(string dbkey, string systemUserId, string newPwd, int userType);

        string GetProcessDetail(string dbkey, string proceedsDataId);

        /// <summary>
        /// payAmount is passed as a string, whereas Check_OrderPay takes its amount as decimal.
        /// </summary>
        string CheckQRcodePay(string para, string payAmount);

        /// <summary>
        /// 验证订单是否可以支付
        /// </summary>
        string Check_OrderPay(string dbkey, decimal amount, string orderId);

        /// <summary>
        /// Takes fifteen positional parameters: strings, then int prstate, two date strings, bool
        /// isSupplier, int type, two number strings, and finally int Pagesize before int pageIndex.
        /// Swapping adjacent same-typed arguments, such as startDate and endDate or the last two
        /// ints, compiles without error.
        /// </summary>
        string GetOrderPayList(string dbkey, string customerId, string manufacturersId, string staffId, string PayType, string selectFiler, int prstate, string startDate, string endDate, bool isSupplier, int type, string payMentNo, string orderNo, int Pagesize, int pageIndex);

        string OrderPreDataLog(string dbkey, string orderId);

        /// <summary>
        /// LogTime and money arrive as strings, so how they are parsed and which formats are
        /// accepted is decided by the implementation.
        /// </summary>
        string addProceedsData(string dbkey, string customerId, string bankaccountId, string LogTime,
            string money, string manufacturersId, string payId, string remak);

        string GetBankAccountDataList(string dbkey, string customerId, string manufacturersId);

        string Getdeposit(string dbkey, string customerId);

        /// <summary>
        /// Returns bool, while the other address members GetAddressList and Getaddress return
        /// strings.
        /// </summary>
        bool UpdateOrderReceAddress(string dbkey, string orderId, string addressId);

        string GetAddressList(string dbkey, string customerId);

        /// <summary>
        /// Returns a plain int count, selected by the int falg argument.
        /// </summary>
        int GetOrderCount(string dbkey, string customerId, int falg);

        bool SaveCustomeraddress(string dbkey, string addressid, string cid, string cname,
           string telephone, string congisne, string goodsaddress, string address, bool isDefault);

        /// <summary>
        /// Takes exactly the same parameters in the same order as SaveCustomeraddress but returns a
        /// string instead of a bool. Moving a caller from one to the other changes only how it
        /// reads the result.
        /// </summary>
        string SaveCustomeraddressNew(string dbkey, string addressid, string cid, string cname,
           string telephone, string congisne, string goodsaddress, string address, bool isDefault);

        /// <summary>
        /// Reports success as a bool and identifies the address only by addressId.
        /// </summary>
        bool DeleteReceAddress(string dbkey, string addressId);

        string Getaddress(string dbkey, string addressId);

        string GetCustomer(string dbkey, string customerId);

        /// <summary>
        /// Takes sixteen string parameters followed by int flag. Reordering any of the strings
        /// still compiles, so callers must follow the declared order.
        /// </summary>
        bool UpdateCustomer(string dbkey, string cid, string address, string linkphone, string remark, string fax, string bank, string BankAccountName, string bankAccount, string InvcoidTitle,
             string TaxNumber, string LinkmanName, string QQ, string Email, string Position, string CompanyPhone, int flag);

        /// <summary>
        /// payId and money are strings, matching the forms used by OrderPay and addProceedsData.
        /// </summary>
        string checkOrderRepeat(string dbkey, string manufacturersId, string customerId, string orderId, string payId, string money);

        /// <summary>
        /// Takes thirteen parameters, with the money amount and logTime passed as strings, and
        /// returns its result as a string.
        /// </summary>
        string OrderPay(string dbkey, string customerId, string PaymentType, string orderId, string ProcceId, string money, string ManufacturersId,
           string remark, string logTime, string payId, bool isSupplier, string sysUserId, int userType);

        /// <summary>
        /// pagesize comes before pageIndex, the same order as GetRechargeDepositRecord.
        /// </summary>
        string GetOrderList(string dbkey, string customerId, string payment, string startDate, string endDate, int state, int pagesize, int pageIndex);

        /// <summary>
        /// 获取订单支付金额
        /// </summary>
        string GetOrderPayAmount(string para);

        string GetOrder(string dbkey, string orderId);

        /// <summary>
        /// addProductJson and giftJsonData are JSON text passed in string form.
        /// </summary>
        string GetOrderOneData(string dbkey, string customerId, string orderId, string addProductJson, string giftJsonData);

        /// <summary>
        /// 获取父订单数据
        /// </summary>
        string GetParentOrderInfo(string dbkey, string orderId, string orderListJson, string giftJson, bool isCalProGift);

        /// <summary>
        /// oldOrderId and newOrderId are adjacent strings, so passing them in the wrong order
        /// compiles.
        /// </summary>
        string addParentOrder(string dbkey, string oldOrderId, string newOrderId, string sysUserId, string receiveAddressId,
            string orderDetailJson, string giftJson, int userType, int orderCreateSoure, string unitListJson, string reamrk, string couPonid);

        /// <summary>
        /// Unlike most members, takes no dbkey or mid; ManufacturersId comes first.
        /// </summary>
        string UpdateOrderInfo(string ManufacturersId, string customerId, string orderListJson, string productListJson,
            string unitListJson, string updatePid);

        /// <summary>
        /// Takes twenty parameters and ends with bool IsSeachNoStartSalesPresell. The same flag
        /// appears in IFloor, IShoppCart, IProduct and GetDistrilRuleDesOrSale.
        /// </summary>
        string AddOrder(string dbkey, string cid, string communication, string remark, string recedate,
            string mid, string addressid, string orderId, string buypid, bool isMancOrder, int orderSource, string sysUserId, int userType, string giftData,
            string speciaPrice, string speciaCause, string couPonid, string loadingFeePrice, string version, bool IsSeachNoStartSalesPresell);

        /// <summary>
        /// Takes twenty-one parameters, and the first is spelled dbeky. OrderPrice and
        /// newPrivilegePrice are adjacent strings, and isSupplier and isAppover are adjacent bools,
        /// so either pair can be swapped without a compile error.
        /// </summary>
        string UpdateOrder(string dbeky, string OrderPrice, string newPrivilegePrice, string orderId, string communication,
            string remark, string recetime, string deletestr, string updatejson, string addressId, bool isSupplier, bool isAppover, string sysUserId, int userType, bool isSave, string specialPrice, string specialCause, string addProductJson, bool isUpdateProcessData, string reamrkList, string ChangeLoadingFee);

        string GetLogisticsDataList(string dbkey, string orderId);

        /// <summary>
        /// stockState is an int filter, applied alongside the stockRoomId string.
        /// </summary>
        string GetOutputDataList(string dbkey, string orderId, string stockRoomId, int stockState);

        //查询库存
        decimal GetUpdateStockData(string dbkey, string cid, string productId, string stockRoomId);

        #region 客户端

        string DeleteAttributionArea(string dbkey, string areaId, string sysUserId);

        /// <summary>
        /// LevelNum is the only non-string argument.
        /// </summary>
        string SaveAttributionArea(string dbkey, string ParentId, string areaId, string AreaName, int LevelNum, string ManufacturersId, string sysUserId);

        /// <summary>
        /// DiscountRatio is typed decimal, while most monetary values elsewhere in this interface
        /// are strings.
        /// </summary>
        string SaveLevel(string dbkey, string levelId, string ManufacturersId, string levelName, decimal DiscountRatio, string sysUserId);

        string DeleteLevel(string dbkey, string LeveId, string sysUserId);

        /// <summary>
        /// Takes thirty-five parameters. All are strings except the bools IsMult and isCoo, so
        /// nearly any positional reordering still compiles.
        /// </summary>
        string SaveCustomer(string dbkey, string custoemrId, string ManufacturersId, string parentId, string cusotmerName, string customerCode,
                string privce, string city, string area, string address, string attributionAreaId, string companyPhone, string email, string fax, string remark,
               string level, string staffCommissionerId, string staffId, string signStarDate, string signendDate, string linkManName, string position,
               string linkManPhone, string QQ, string Account, string password, bool IsMult, string bankAccountName, string bankName, string bankAccount, string inviceTitle, string taxpayerCode,
               string sysUserId, bool isCoo, string mainBusiness);

        /// <summary>
        /// isSmall is a string, not a bool.
        /// </summary>
        string GetCommPanyInfo(string mid, string isSmall);

        string GetSmallCompanyInfo(string mid, string disMemberId);

        string GetJoinCompanyInfo(string mid, string affidataId, string customerId, string linkman, string phone);

        string UpdateSystemUserInfo(string dbkey, string systemUserId, int SystemUserType, string name, string position, string phone, string qq, string email);

        #endregion

        /// <summary>
        /// Confirm, CancelLog and CancelFunc all identify the record by proceedsId and take
        /// sysUserId and userType; CancelLog adds a remark, and CancelFunc adds isDeposit and a
        /// remark.
        /// </summary>
        string Confirm(string dbkey, string proceedsId, string sysUserId, int userType);

        string CancelLog(string dbkey, string proceedsId, string sysUserId, int userType, string remark);

        string CancelFunc(string dbkey, string proceedsId, string sysUserId, int userType, bool isDeposit, string remark);

        string GetSystemUserInfo(string dbkey, string systemUserId, int SystemUserType);

        string GetBillOperationLog(string dbkey, string orderId);

        /// <summary>
        /// flag is a string here, whereas UpdateCustomer takes flag as an int.
        /// </summary>
        string UpdateProceedsData(string dbkey, string sysUserId, string customerId, string bankaccountId, string ProceedsInfo, string LogTime,
           string money, string ManufacturersId, string remak, string flag);

        /// <summary>
        /// staffId and searchStaffId are adjacent strings that are easy to swap. pagesize comes
        /// before pageIndex at the end.
        /// </summary>
        string GetSuOrderList(string dbkey, string customerId, string manufacturersId, string orderNo, string staffId, string searchStaffId,
                    string areaStr, string payment, string orderType, string startDate, string endDate, int state, int pagesize, int pageIndex);

        /// <summary>
        /// Takes the same kind of filters as GetSuOrderList but without searchStaffId and
        /// orderType.
        /// </summary>
        string GetSuOrderReceivablesList(string dbkey, string customerId, string ManufacturersId, string OrderNo, string StaffId, string AreaStr, string Payment, string StartDate, string endDate,
            int state, int pagesize, int pageIndex);

        /// <summary>
        /// isDespit and isSupplier are adjacent bools, so positional callers can swap them without
        /// a compile error.
        /// </summary>
        string CancelOrder(string dbkey, string orderId, string manufacturersId, string sysUserId, bool isDespit, bool isSupplier, int userType);

        /// <summary>
        /// Differs from OrderCheckCancel only by the extra isDeposit; both spell the first
        /// parameter dbeky.
        /// </summary>
        string OrderCheck(string dbeky, string orderId, string manufacturersId, int checkState, bool isDeposit, string sysUserId, int userType);

        string DeleteOrder(string dbkey, string orderId, string sysUserId, int userType);

        string OrderCheckCancel(string dbeky, string orderId, string manufacturersId, int checkState, string sysUserId, int userType);

        /// <summary>
        /// directDel defaults to false. The default is applied at compile time from the declaration
        /// the call binds to, so a call through this interface uses false even if an implementing
        /// method declares a different default.
        /// </summary>
        string DeleteCustomer(string dbkey, string customerId, string sysUserId, bool directDel = false);

        /// <summary>
        /// Takes ids first and has no dbkey, unlike DeleteCustomer.
        /// </summary>
        string BathDelete(string ids, string mid, string sysUserId);

        /// <summary>
        /// isBan chooses between disabling and re-enabling through a single member.
        /// </summary>
        string DisableCustomer(string dbkey, string customerId,bool isBan, string sysUserId);

        string ChanceOutStock(string dbkey, string logisticsId, string orderId, string sysUserId, int userType);

        //发货
        string ShipmentsStock(string dbkey, string logisticsId, string orderId, string SysUserId, int userType);

        //出库
        string OutStock(string dbkey, string orderId, string OutArry, string sysUserId, int UserType, string stockRoomId);

        /// <summary>
        /// 门店销售
        /// </summary>
        string OutPut_Stock(string dbkey, string orderId, string outjson, string sysUserId, int userType);

        /// <summary>
        /// isOrdercheckAppvoer follows userType as the last argument.
        /// </summary>
        string OrderAddProduct(string dbkey, string orderId, string ProductJson, string sysUserId, int userType, bool isOrdercheckAppvoer);

        string GetLogisticsCompany(string dbkey, string ManufacturersId);

        /// <summary>
        /// shipmentsTime is passed as a string.
        /// </summary>
        string SaveShipmenLogisticCompanyData(string dbkey, string logisticsId, string shipmentsTime, string comPanyId, string remark, string logisticsNo);

        /// <summary>
        /// isContainDisLevel defaults to false.
        /// </summary>
        string GetCustomerList(string dbkey, string ManufacturersId, string StaffId, bool IsManu, string SeachName,bool isContainDisLevel=false);

        /// <summary>
        /// isCoo is a string here, whereas SaveCustomer takes isCoo as a bool. The int arguments
        /// flag, pagesize and pageindex sit together before it.
        /// </summary>
        string GetCustomerPageList(string dbkey, string ManufacturersId, string CustomerId, string StaffId, string SeachName, string areaId, string startDate,
             string endDate, string leveId, int flag, int pagesize, int pageindex, string isCoo);

        string GetLevelDataList(string dbkey, string ManufacturersId, string systemUserId, int userType, int flag);

        /// <summary>
        /// GetStaffData and GetStaffDataByPower both take a free-form where string; they differ in
        /// taking ManufacturersId versus systemUserId.
        /// </summary>
        string GetStaffData(string dbkey, string ManufacturersId, string where);

        string GetStaffDataByPower(string dbkey, string systemUserId, string where);

        string GetAreaList(string dbkey, string ManufacturersId);

        string GetChildAreaList(string dbkey, string AreaParentId, string ManufacturersId);

        /// <summary>
        /// 发送短信验证码
        /// </summary>
        string SendSMS(string mid, string custoemrId, string phone, string sendType);

        /// <summary>
        /// 验证码校验
        /// </summary>
        string CheckSMSCode(string mid, string customerId, string phone, string phoneCode, string sendType, string account);

        /// <summary>
        /// 注册客户
        /// </summary>
        string SMSRegister(string mid, string customerId, string phone, string phoneCode, string password, string staffId, string account, string linkName, string customerName,
            string recommandId, string source);

        /// <summary>
        /// 获取手机绑定的账户
        /// </summary>
        string GetPhoneAccount(string mid, string affidataId, string phone, string phoneCode, string staffId);

        /// <summary>
        /// 申请加盟
        /// </summary>
        string AddJoinInfo(
            string Id, string mid, string customerId, string proposerId, string mobile, string companyName, string eamil, string linkman, string job, string address, string joinCause, string companyWebsite, string remark, string refer, string phone);


        #region 优惠券

        /// <summary>
        /// 优惠券列表
        /// </summary>
        string GetCouponList(string mid, string affDataId, string customerId, int state, int pagesize, int pageindex);

        /// <summary>
        /// 优惠券中心列表
        /// </summary>
        string GetCouponCenterList(string mid, string quarazoDataId, string customerId, int state, int pagesize, int pageindex);

        /// <summary>
        /// 领取优惠券
        /// </summary>
        string LeadCoupon(string mid, string quarazoDataid, string customerid, string couPonid, bool isMultiple);

        /// <summary>
        /// 根据类型获取弹窗优惠券列表
        /// </summary>
        string GetPopupCouponList(string mid, string quarazoDataId, string customerid, int popupSource);

        /// <summary>
        /// 弹窗优惠券一键领取
        /// </summary>
        string AutoCoupon(string mid, string quarazoDataId, string customerid, int popupSource);

        /// <summary>
        /// 获取商品精选界面优惠券列表
        /// </summary>
        string GetProductCouponList(string mid, string quarazoDataId, string customerId, string productId);

        #endregion

        #region 分销

        /// <summary>
        /// 更新分销状态 - 用于用户上传签约图片
        /// </summary>
        string UpdateDisMemberItemState(string disMemberId, string mid, bool auditState, bool userState);

        /// <summary>
        /// 检查是否是分销员客户
        /// </summary>
        string CheckCustomerDisState(string mid, string customerId);

        /// <summary>
        /// 检查是否是分销员客户类型
        /// </summary>
        string CheckDisCustomerType(string mid, string customerId, int oldUserType);

        /// <summary>
        /// 获取单个产品的分销规则或无分销规则信息
        /// </summary>
        string GetDistrilRuleDesOrSale(string mid, string pid, string quarazoDataId,string customerId, int flag,bool isSalePress,string price,string liveId,bool IsSeachNoStartSalesPresell);


        /// <summary>
        /// 获取产品的分销量
        /// </summary>
        string GetDistributionProductsaleAmount(string mid, string quarazoDataId, string customerId, string pid);

        /// <summary>
        /// 获取分销规则
        /// </summary>
        string GetDistributionRuleDes(string mid, string quarazoDataId);

        /// <summary>
        /// 获取分销中心的数量
        /// </summary>
        string GetDisCenterCount(string mid, string quarazoDataId, string customerId);

        /// <summary>
        /// 检查分销规则是否允许提交
        /// </summary>
        string CheckCommission(string mid, string id);

        /// <summary>
        /// 统计分销/直接客户订单金额和数量
        /// </summary>
        string GetDistCountOrderAmount(string mid, string customerId, string startTime, string endTime, int flag);


        /// <summary>
        /// 编辑分销成员状态
        /// </summary>
        string UpdateDisMemberState(string mid, string quarazoDataId, string disMemberId, int state);

        /// <summary>
        /// 审核
        /// </summary>
        string AuditDistribution(string mid, string quarazoDataId, string cusotmerId,string DisMemberId, int AuditState);

        /// <summary>
        /// 全部审核
        /// </summary>
        string AllPassAuditDistribution(string mid, string quarazoDataId, string customerId);

        /// <summary>
        /// 获取分销货仓信息
        /// </summary>
        string GetDisDistributionLibrarySet(string mid, string quarazoDataId, string inviterId, string openId, string disMemberId);

        /// <summary>
        /// 保存申请信息
        /// </summary>
        string SaveJoinApplicationInfo(string mid,string affIdataId, string InviterId, string disLibraryId, string PhoneNumber, string Name, string BirthDate, string IdentityNumber, string Email, string Remark, string WXNumber,
              string RuleUpdateTime, string QQ, bool isExistCustomerData,string wxinfo,string passWord, string account);



        /// <summary>
        /// 获取佣金数据
        /// </summary>
        string GetDisCommission(string mid, bool isSupplier, string customerId);

        /// <summary>
        /// 获取客户中心的打开的视图的角色类型
        /// </summary>
        string GetDisCustomerItem(string mid, string quarazoDataId, string CustomerId, string DisMemberId);
        /// <summary>
        /// 获取分销订单列表
        /// </summary>
        string GetDistributionOrderList(string mid, string quarazoDataId, string customerId, string startTime, string endTime, int state, string orderNo,int orderPayState,int isTeam,string orderId,string orderBy,int pageSize,int pageIndex,int dataflag, string content);

        /// <summary>
        /// 获取分销客户列表
        /// </summary>
        string GetDistributionCustomerList(string mid, string quarazoDataId, string customerId, string searchContent, string orderby, int pageSize, int pageIndex);




        /// <summary>
        /// 删除无效分销申请
        /// </summary>
        string DeleteInvalidDisApply(string mid, string quarazoDataId, string InviterId,string disMemberId);

        /// <summary>
        /// 获取分销团队列表
        /// </summary>
        string GetDistributionTeamList(string mid, string quarazoDataId,string InviterId,string searchContent,bool isVerData,string orderby, int pageSize, int pageIndex);


          /// <summary>
        /// 获取分销审核列表
        /// </summary>
        string GetDistributionAuditList(string mid, string quarazoDataId,string InviterId, string searchContent, string orderby, int pageSize, int pageIndex);




        /// <summary>
        /// Has exactly the same parameter list as GetDistributionTeamList, so only the method name
        /// separates the two.
        /// </summary>
        string GetDistriMemberList(string mid, string quarazoDataId, string InviterId, string searchContent, bool isVerData,string orderby, int pageSize, int pageIndex);

        #endregion
    }
}
