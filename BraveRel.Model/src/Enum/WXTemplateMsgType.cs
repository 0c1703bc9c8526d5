/*
 * Gives every notice kind a fixed int, grouped by hundreds: 1 to 6 and 300 to 307 for
 * distribution, 100 to 118 for staff, salesman, finance and registration notices, 200 to 212 for
 * customer notices, 400 for live start, 500 to 502 for supplier notices, and 601 to 697 for bare
 * names. Where an EnumDescription is present, its text is one or more parts joined by '|'. A code
 * comes first, and from value 100 on each described member adds a title after it. Many members
 * share one description, so a description can't be turned back into one member; the int or the
 * name is the key.
 */
using System;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Every member has an explicit value, so reordering lines changes nothing. Changing a number
    /// changes what a cast from a stored int yields.
    /// </summary>
    public enum WXTemplateMsgType
    {

        //分销
        [EnumDescription("OPENTM207173353")]
        WXTemplateToDistributionInvite = 1,
        /// <summary>
        /// Values 1, 2, 3 and 5 all carry this same bare code with no '|' title, so their
        /// description texts are identical.
        /// </summary>
        [EnumDescription("OPENTM207173353")]
        WXTemplateToDistributionAuditing = 2,
        [EnumDescription("OPENTM207173353")]
        WXTemplateToDistributionCustomerCreate = 3,
        /// <summary>
        /// This code is shared with WXTemplateToDistributorCreateOrder (305). Each of 1 to 6 has
        /// the code of a member in 300 to 307, which adds a title.
        /// </summary>
        [EnumDescription("OPENTM402027183")]
        WXTemplateToDistributionCustomerCreateOrder = 4,
        [EnumDescription("OPENTM207173353")]
        WXTemplateToDistributionWaitAuditing = 5,
        /// <summary>
        /// The same code appears on the finance notices 113 to 115, on 208 and 209, and on 307.
        /// </summary>
        [EnumDescription("OPENTM408727351")]
        WXTemplateToDistributionGrant = 6,

        //订单流程-员工收到提醒消息
        [EnumDescription("OPENTM205213550|客户提交订单")]
        WXTemplateToStaffAfterCustomerOrder = 100,
        /// <summary>
        /// Staff notices 100 and 101 have exactly the same description text as salesman notices 102
        /// and 103; only the value and name tell them apart.
        /// </summary>
        [EnumDescription("OPENTM205213550|客户取消订单")]
        WXTemplateToStaffCancelOrder = 101,

        //订单流程-业务员收到提醒消息
        [EnumDescription("OPENTM205213550|客户提交订单")]
        WXTemplateToOneAfterCustomerOrder = 102,
        [EnumDescription("OPENTM205213550|客户取消订单")]
        WXTemplateToOneCancelOrder = 103,
        /// <summary>
        /// From 104 to 109 each odd value carries the cancel title of the step just below it, such
        /// as 105 after 104. All of these share one code.
        /// </summary>
        [EnumDescription("OPENTM205213550|订单审核")]
        WXTemplateToOneCheckOrder = 104,
        [EnumDescription("OPENTM205213550|取消订单审核")]
        WXTemplateToOneCancelCheckOrder = 105,
        [EnumDescription("OPENTM205213550|财务审核")]
        WXTemplateToOneFinanceOrder = 106,
        [EnumDescription("OPENTM205213550|取消财务审核")]
        WXTemplateToOneCancelFinanceOrder = 107,
        [EnumDescription("OPENTM205213550|订单出库")]
        WXTemplateToOneOutPutOrder = 108,
        [EnumDescription("OPENTM205213550|取消出库")]
        WXTemplateToOneCancelOutPutOrder = 109,
        [EnumDescription("OPENTM205213550|订单发货")]
        WXTemplateToOneShipmentsOrder = 110,
        [EnumDescription("OPENTM205213550|客户确认收货")]
        WXTemplateToOneReceiveOrder = 111,
        [EnumDescription("OPENTM205213550|订单作废")]
        WXTemplateToOneNullifyOrder = 112,

        //财务收到提醒消息
        [EnumDescription("OPENTM408727351|客户付款")]
        WXTemplateToOneAfterCustomerPayment = 113,
        [EnumDescription("OPENTM408727351|确认收款")]
        WXTemplateToOneAfterProceedsCheck = 114,
        /// <summary>
        /// Enum.Parse with the name must match this spelling exactly; the same spelling recurs in
        /// SMSToOneAfterCustomeRrecharge (657).
        /// </summary>
        [EnumDescription("OPENTM408727351|客户充值")]
        WXTemplateToOneAfterCustomeRrecharge = 115,

        //通知业务员
        [EnumDescription("OPENTM207173353|新客户注册")]
        WXTemplateToCustomerRegister = 116,
        [EnumDescription("OPENTM207173353|新客户加盟")]
        WXTemplateToCustomerLeague = 117,
        /// <summary>
        /// It has a different code from 116 though both titles announce a registration. The _1
        /// suffix keeps its name distinct from 116's.
        /// </summary>
        [EnumDescription("OPENTM418613610|用户注册成功通知")]
        WXTemplateToCustomerRegister_1 = 118,

        //订单流程-客户收到提醒消息
        [EnumDescription("OPENTM205213550|代下订单")]
        WXTemplateToCustomeProxyCreateOrder = 200,
        /// <summary>
        /// Customer notices 200 to 207 reuse the order code of 100 to 112 and differ from one
        /// another only by title.
        /// </summary>
        [EnumDescription("OPENTM205213550|取消订单")]
        WXTemplateToCustomerCancelOrderCheck = 201,
        [EnumDescription("OPENTM205213550|订单审核")]
        WXTemplateToCustomerAfterOrderCheck = 202,
        [EnumDescription("OPENTM205213550|财务审核")]
        WXTemplateToCustomerFinanceOrderCheck = 203,
        [EnumDescription("OPENTM205213550|订单出库")]
        WXTemplateToCustomerOutPutOrderCheck = 204,
        [EnumDescription("OPENTM205213550|订单发货")]
        WXTemplateToCustomerAfterShipments = 205,
        [EnumDescription("OPENTM205213550|代确认收货")]
        WXTemplateToCustomerReceiveCheck = 206,
        [EnumDescription("OPENTM205213550|订单作废")]
        WXTemplateToCustomerNullifyOrderCheck = 207,
        /// <summary>
        /// 208 and 209 switch to the finance code that 113 to 115 carry.
        /// </summary>
        [EnumDescription("OPENTM408727351|确认收款")]
        WXTemplateToCustomerAfterProceedsCheck = 208,
        [EnumDescription("OPENTM408727351|代客户充值")]
        WXTemplateToCustomerAfterRechargeCheck = 209,

        //账号通知
        [EnumDescription("OPENTM207173353|转正客户")]
        WXTemplateToCustomerUpdateFormal = 210,
        //客户注册
        [EnumDescription("OPENTM202024061|新客户注册")]
        WXTemplateToCustomerAfterRegisterCheck = 211,

        //优惠券通知
        [EnumDescription("OPENTM410602895|优惠券通知")]
        WXTemplateToCustomerCoupon = 212,

        //分销推送
        #region 分销
        [EnumDescription("OPENTM207173353|分销员邀请通过")]
        WXTemplateToDistributorInvite = 300,
        /// <summary>
        /// 300 to 307 repeat the codes of 1 to 6, now with a title after '|'.
        /// </summary>
        [EnumDescription("OPENTM207173353|分销员申请通过")]
        WXTemplateToDistributorAuditing = 301,
        [EnumDescription("OPENTM207173353|分销员申请拒绝")]
        WXTemplateToDistributorRefuseAuditing = 302,
        [EnumDescription("OPENTM207173353|分销客户绑定成功")]
        WXTemplateToDistributorCustomerBinding = 303,
        [EnumDescription("OPENTM207173353|分销客户解除绑定")]
        WXTemplateToDistributorCustomerUnbind = 304,
        [EnumDescription("OPENTM402027183|分销产生订单及佣金")]
        WXTemplateToDistributorCreateOrder = 305,
        [EnumDescription("OPENTM207173353|分销员待审核")]
        WXTemplateToDistributorWaitAuditing = 306,
        [EnumDescription("OPENTM408727351|分销员佣金发放")]
        WXTemplateToDistributorGrant = 307,
        #endregion

        //直播开播提醒
        [EnumDescription("8500|直播开播提醒|1,3")]
        WXTemplateToLiveBroadcastStart = 400,

        #region 供应商消息通知
        /// <summary>
        /// 供应商-客户下单消息通知
        /// </summary>
        [EnumDescription("OPENTM205213550|新订单提交")]
        WXTemplateToSupplierAfterCustomerOrder = 500,
        /// <summary>
        /// 供应商-发布商品审核成功消息通知
        /// </summary>
        [EnumDescription("OPENTM208001805|商品审核成功通知")]
        WXTemplateToSupplierAfterAuditProductSuccess = 501,
        /// <summary>
        /// 供应商-发布商品审核失败消息通知
        /// </summary>
        [EnumDescription("OPENTM202313860|商品审核失败通知")]
        WXTemplateToSupplierAfterAuditProductFail = 502,
        #endregion
        // Names BLL/WebService pass (switch cases, settings keys); no template code known for them, so no EnumDescription (GetFieldText gives "")
        AutoDisMemberApply_StaffContent = 601,
        Bill_214_ProceedsCheck = 602,
        Bill_303_Proceeds = 603,
        CancelOrder = 604,
        CreateOrderCheck_c = 605,
        CreateOrderSuccess_c_dinfo = 606,
        CreateOrderSuccess_f = 607,
        CreateOrderTip_f = 608,
        /// <summary>
        /// A new member added here without a value would take the previous value plus one and
        /// collide. For example, one placed after DDFH would get 610, which
        /// DisCustomerChangeStaff_OldMemberContent already has.
        /// </summary>
        DDFH = 609,
        DisCustomerChangeStaff_OldMemberContent = 610,
        DisCustomerSubmitApply_OldMemberContent = 611,
        DisMemberApply_MemberApply = 612,
        DisMemberApply_StaffApply = 613,
        FHTX = 614,
        MB_KeHuZhiFuTiXing = 615,
        NewPurchaseShipment = 616,
        O_ALLPendingReview = 617,
        O_CancelSuccess = 618,
        O_CustomerApply = 619,
        O_FinancialAudit = 620,
        O_HaveApply = 621,
        O_LevelCustomerCancel = 622,
        O_OrderToVoid = 623,
        OrderAdd_parent = 624,
        OrderAgentAdd = 625,
        OrderConfirmRece_To_Staff = 626,
        OrderConfirmReceive = 627,
        OrderCreateCheck = 628,
        OrderDelivery = 629,
        OrderOutputMsg = 630,
        PaymentSuccess = 631,
        QXCK = 632,
        SMSDisCustomerBindClientAddStaff = 633,
        SMSDisCustomerBindRemoveStaff = 634,
        SMSDisOrder = 635,
        SMSDisPay = 636,
        SMSDisQRBindSucStaff = 637,
        SMSDisTeamVerify = 638,
        SMSDisVerifyNoPassClient = 639,
        SMSDisVerifyPassClient = 640,
        SMSToCustomerAfterCreateWaitAudit = 641,
        SMSToCustomerAfterCustomerUpdateFormal = 642,
        SMSToCustomerAfterOrderCheck = 643,
        SMSToCustomerAfterProceedsCheck = 644,
        SMSToCustomerAfterRechargeCheck = 645,
        SMSToCustomerAfterRegisterCheck = 646,
        SMSToCustomerAfterShipments = 647,
        SMSToCustomerCancelOrderCheck = 648,
        SMSToCustomerFinanceOrderCheck = 649,
        SMSToCustomerLeague = 650,
        SMSToCustomerLiveBroadcastStartWaring = 651,
        SMSToCustomerNullifyOrderCheck = 652,
        SMSToCustomerOutPutOrderCheck = 653,
        SMSToCustomerProxyCreateOrderCheck = 654,
        SMSToCustomerReceiveCheck = 655,
        SMSToCustomerRegister = 656,
        SMSToOneAfterCustomeRrecharge = 657,
        SMSToOneAfterCustomerOrder = 658,
        SMSToOneAfterCustomerPayment = 659,
        SMSToOneCancelCheckOrder = 660,
        SMSToOneCancelFinanceOrder = 661,
        SMSToOneCancelOrder = 662,
        SMSToOneCancelPayment = 663,
        SMSToOneCancelPutOrder = 664,
        SMSToOneCheckOrder = 665,
        SMSToOneFinanceOrder = 666,
        SMSToOneNullifyOrder = 667,
        SMSToOneOutPutOrder = 668,
        SMSToOneReceiveOrder = 669,
        SMSToOneShipmentsOrder = 670,
        SMSToStaffAfterCustomerOrder = 671,
        SMSToStaffCancelOrder = 672,
        SMSToSupplierAfterAuditProductFail = 673,
        SMSToSupplierAfterAuditProductSuccess = 674,
        SMSToSupplierAfterCustomerOrder = 675,
        TP_OrderCustomerPayment = 676,
        ToStaffAfterCustomerOrder = 677,
        U_OrderApproveCancel = 678,
        U_OrderCheckCancel = 679,
        WXOrderSendConfirm = 680,
        WXOrderSendConfirmToCu = 681,
        WXTemplateDelivered = 682,
        WXTemplateNoticeStaff = 683,
        WXTemplateOutPutNotify = 684,
        WXTemplateStockNoticeStaff = 685,
        WX_10_02 = 686,
        /// <summary>
        /// The digits in these names don't match their values; wx_customer204 is 687, not 204.
        /// </summary>
        wx_customer204 = 687,
        wx_customer205 = 688,
        wx_customer206 = 689,
        wx_staff108 = 690,
        wx_staff110 = 691,
        wx_staff111 = 692,
        /// <summary>
        /// Chinese identifiers are ordinary C# names. ToString returns them unchanged, so any text
        /// comparison must use them exactly.
        /// </summary>
        分销会员信息审核拒绝推送消息模板 = 693,
        分销佣金审核申请通过审模板 = 694,
        分销提现成功通知 = 695,
        审核通过邀请人推送消息模板 = 696,
        /// <summary>
        /// The last value is 697, so the next free one is 698. 119 to 199, 213 to 299, 308 to 399,
        /// 401 to 499 and 503 to 600 are also unused.
        /// </summary>
        直播间开始提醒 = 697
    }

}
