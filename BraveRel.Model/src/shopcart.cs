/*
 * Request and response shapes for the shop. They cover cart entries, presale and promotion
 * selections, product specs, dashboard counts, distributor join and shop data, and login results.
 * They also cover the parameter objects for reading carts, creating or repeating orders, and
 * updating cart rows. Every class is data only, with no methods and no validation. Most numbers,
 * ids, dates and flags travel as strings, so receivers must parse them and handle empty or
 * non-numeric text.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// One cart entry sent as text. The ids, unit and buycount are all strings, so a count such as
    /// "2.5" or "" has to be parsed by whoever reads it.
    /// </summary>
    public class shopcart
    {
        public string salesPresid { set; get; }
        public string pid { set; get; }
        public string unitId { set; get; }
        public string buycount { set; get; }
        public string customSpecs { set; get; }
    }

    /// <summary>
    /// A chosen presale item. Unlike shopcart, the sale id is a long and the count a decimal, while
    /// the product id stays a string.
    /// </summary>
    public class SelectSales
    {
        public long salePressId { set; get; }
        public decimal saleCount { set; get; }
        public string salePid { set; get; }
        public string flag { set; get; }
    }

    /// <summary>
    /// isSelect is false unless set.
    /// </summary>
    public class promotionCheck
    {
        public string promotionId { set; get; }
        public string PName { set;get; }
        public bool isSelect { set; get; }
        public string flag { set; get; }
    }

    /// <summary>
    /// specValueList is a List&lt;object&gt;, so its entries have no fixed shape, and it is null
    /// until assigned.
    /// </summary>
    public class SpecArray
    {
        public string id { get; set; }
        public string code { get; set; }
        public List<object> specValueList { get; set; }
    }

    public class pSpecData
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// Spec is recursive: items is a List&lt;Spec&gt;, so one Spec can stand for a spec name
    /// holding its values as child Specs. items is null unless filled.
    /// </summary>
    public class Spec 
    {
        /// <summary>
        /// Public fields, not properties. Each id appears twice, as text and as long (id and
        /// id_long, specnameId and specnameId_long), and nothing here keeps each pair in step.
        /// </summary>
        public string id;
        public long id_long;
        public string value;
        public bool isallowcustom;
        public bool iscustom;
        public bool isrelease;
        public string specnameId;
        public long specnameId_long;
        /// <summary>
        /// 规格名下的规格值（WebService ProductService.SpecData 给规格名填入）
        /// </summary>
        public List<Spec> items;
    }

    /// <summary>
    /// The price bounds are strings that are neither parsed nor compared here, so "" or a maximum
    /// below the minimum reaches the receiver unchanged.
    /// </summary>
    public class CustomSpec
    { 
        public string specId { set; get; }
        public string specName { set; get; }
        public string minCustomPrice { set; get; }
        public string maxCustomPrice { set; get; }
        public List<CustomSpecData> customSpecList { set; get; }
    }

    public class CustomSpecData 
    {
        public string id { set; get; }
        public string value { set; get; }
        public string code { set; get; }
    }

    /// <summary>
    /// 系统参数总数,未完成订单数量,优惠券数量
    /// </summary>
    public class indexCount
    {
        /// <summary>
        /// Plain int counters that default to 0 when unset.
        /// </summary>
        public int PromCount { get; set; }
        public int SalesCount { get; set; }
        public int OutPutOrderCount { get; set; }
        public int ShipmentsOrderCount { get; set; }
        public int CouponCount { get; set; }
        /// <summary>
        /// 预售剩余量
        /// </summary>
        public int SalesPresellProCount { set; get; }
    }

    /// <summary>
    /// 公告种类
    /// </summary>
    public class NoticeCategory
    { 
        /// <summary>
        /// Type is a long, while Idstr is set on its own and is not derived from Type.
        /// </summary>
        public long Type { get; set; }

        public string CategoryName { get; set; }

        public int NoticeCount { get; set; }

        public string Title { get; set; }

        public int Sort { get; set; }

        public string Idstr { get; set; }
    }

    /// <summary>
    /// 分销商加盟申请参数
    /// </summary>
    public class JoinApplicationInfo 
    {
        /// <summary>
        /// 邀请人id
        /// </summary>
        public string InviterId { set; get; }

        /// <summary>
        /// 微信参数
        /// </summary>
        public wxinfo wxinfo { set; get; }

        /// <summary>
        /// Applicant details are plain strings. BirthDate and RuleUpdateTime are not DateTime, so
        /// their format is whatever the sender wrote, and wxinfo is null unless provided.
        /// </summary>
        public string PhoneNumber { get; set; }

        public string Name { get; set; }

        public string IdentityNumber { get; set; }

        public string WXNumber { get; set; }

        public string BirthDate { get; set; }

        public string Email { get; set; }

        public string QQ { get; set; }

        public string Remark { get; set; }

        public string account { set; get; }

        public string passWord { set; get; }

        public string RuleUpdateTime { set; get; }
    }

    /// <summary>
    /// 微信参数
    /// </summary>
    public class wxinfo 
    {
        /// <summary>
        /// Carried as given, with no checks.
        /// </summary>
        public string openid { set; get; }

        public string nickname { set; get; }

        public string appid { set; get; }
    }

    /// <summary>
    /// 分销商小店参数
    /// </summary>
    public class DisMemberShopInfo 
    {
        /// <summary>
        /// 店铺名称
        /// </summary>
        public string shopName { set; get; }

        /// <summary>
        /// 联系人姓名
        /// </summary>
        public string LinkManName { set; get; }

        /// <summary>
        /// 联系人手机号
        /// </summary>
        public string LinkManPhone { set; get; }
    }

    /// <summary>
    /// Two string ids; either may be null or empty, and nothing here requires one of them.
    /// </summary>
    public class loginParam
    {
        public string staffId { set; get; }

        public string disMemberId { set; get; }

    }

    /// <summary>
    /// scuess is a string, not a bool, so readers have to compare its text. customerInfo,
    /// accountInfo and MenuPowerInfo are single strings rather than objects.
    /// </summary>
    public class loginReturnData
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public string scuess { set; get; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string msg { set; get; }

        /// <summary>
        /// 数据库
        /// </summary>
        public string dbName { set; get; }

        /// <summary>
        /// 厂商Id
        /// </summary>
        public string ManufacturersId { set; get; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string userName { set; get; }

        /// <summary>
        /// 客户信息
        /// </summary>
        public string customerInfo { set; get; }

        /// <summary>
        /// 账户信息
        /// </summary>
        public string accountInfo { set; get; }

        /// <summary>
        /// 菜单
        /// </summary>
        public string MenuPowerInfo { set; get; }

        
    }


    /// <summary>
    /// 小程序会员中心--->分销商升级--->同步至供应商
    /// </summary>
    public class wxSmallPayApplyInfo 
    {
        /// <summary>
        /// 供应商Id
        /// </summary>
        public string mid { set; get; }

        /// <summary>
        /// 分销商Id
        /// </summary>
        public string CustomerId { set; get; }

        /// <summary>
        /// 申请成为分销商的账户信息
        /// </summary>
        public string AccountName { set; get; }

        /// <summary>
        /// 开户银行
        /// </summary>
        public string BankName { set; get; }

        /// <summary>
        /// 分销商账户信息
        /// </summary>
        public string BankAccount { set; get; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public string MerchantName { set; get; }

        /// <summary>
        /// 店主姓名
        /// </summary>
        public string AdministratorName { set; get; }

        /// <summary>
        /// 店主电话
        /// </summary>
        public string AdminPhone { set; get; }

        /// <summary>
        /// 店铺邮箱
        /// </summary>
        public string AdminEmail { set; get; }

        /// <summary>
        /// 店主身份证
        /// </summary>
        public string AdminIDCard { set; get; }
    }

    /// <summary>
    /// Source has a property initializer, so an instance where it is never assigned keeps 99.
    /// isClient and IsSeachNoStartSalesPresell default to false.
    /// </summary>
    public class productDetail
    {
        public string mid { set; get; }
        public string customerId { set; get; }
        public string pid { set; get; }
        public string SpecData { set; get; }
    
        ///直播的后台分配的推广人Id,分销商的话也是
        public string affid { set; get; }
        /// <summary>
        /// 推广图片getsharedata
        /// </summary>
        public string imgUrl { set; get; }

        /// <summary>
        /// true为C端浏览,查看分销,点击购买时也当为false
        /// </summary>
        public bool isClient { set; get; }

        public string liveId { set; get; }

        public string roomId { set; get; }
        /// <summary>
        ///来源：默认99，来自我的页面-我购买的商品（98）
        /// </summary>
        public int Source { set; get; } = 99;
        /// <summary>
        /// 是否查询未到预售时间的商品，添加购物车时使用
        /// </summary>
        public bool IsSeachNoStartSalesPresell { set; get; }
    }

    /// <summary>
    /// Longitude and Latitude are strings, so a value such as "121.47" needs parsing before any
    /// arithmetic. IsDefaultShopImg is false unless set.
    /// </summary>
    public class wxSmallShop
    {
        public bool IsDefaultShopImg { set; get; }
        public string ShopName { set; get; }
        public string ShopAddress { set; get; }
        public string Longitude { set; get; }
        public string Latitude { set; get; }
        public string Phone { set; get; }
        public string Linkman { set; get; }
        public string BusinessHours { set; get; }
    }

    /// <summary>
    /// selectJsonData, bugNowJsonData and conPonid start as string.Empty rather than null.
    /// Splitting conPonid on "," gives the coupon ids, for example "11,12" gives two.
    /// </summary>
    public class CartList
    {
        public string dbkey { set; get; }
        public string customerId { set; get; }
        public string type { set; get; }
        //选中的数据
        public string selectJsonData { set; get; } = string.Empty;
        //立即购买的控件
        public string bugNowJsonData { set; get; } = string.Empty;

        /// <summary>
        /// 优惠券Id（多个用","分割）
        /// </summary>
        public string conPonid { set; get; } = string.Empty;

        /// <summary>
        /// 是否管理后台创建订单
        /// </summary>
        public bool isMancOrder { set; get; }
        /// <summary>
        /// 是否查询未到预售时间的商品，添加购物车时使用
        /// </summary>
        public bool IsSeachNoStartSalesPresell { set; get; }
    }

    /// <summary>
    /// giftData, couPonid and version start as string.Empty, and the other strings start as null.
    /// orderSource stays 0 when unset, and speciaPrice, loadingFeePrice and recedate are text that
    /// must be parsed.
    /// </summary>
    public class AddOrder
    {
        public string dbkey { set; get; }
        public string cid { set; get; }
        public string communication { set; get; }
        public string remark { set; get; }
        public string recedate { set; get; }
        public string ManufacturersId { set; get; }

        //收货地址标示
        public string addressid { set; get; }
        //更改订单使用的订单ID
        public string orderId { set; get; }
        //小程序带过来的购买商品数据
        public string buypid { set; get; }

        /// <summary>
        /// 赠送商品
        /// </summary>
        public string giftData { set; get; } = string.Empty;


        /// <summary>
        /// 优惠券Id（多个用","分割）
        /// </summary>
        public string couPonid { set; get; } = string.Empty;


        /// <summary>
        /// wms使用的版本
        /// </summary>
        public string version { set; get; } = string.Empty;

        /// <summary>
        /// 是否管理后台创建订单
        /// </summary>
        public bool isMancOrder { set; get; } 

        /// <summary>
        /// 订单来源：0未知，1后台手工创建，2微信公众号，3h5，4小程序，5Api
        /// </summary>
        public int orderSource { set; get; }

        
        /// <summary>
        /// 创建订单人ID 
        /// </summary>
        public string sysUserId { set; get; }

        /// <summary>
        /// 用户类型
        /// </summary>
        public int userType { set; get; }

        /// <summary>
        /// 特殊优惠价格
        /// </summary>
        public string speciaPrice { set; get; }

        /// <summary>
        /// 特殊优惠价格原因
        /// </summary>
        public string speciaCause { set; get; }

        /// <summary>
        /// 是否查询未到预售时间的商品，添加购物车时使用
        /// </summary>
        public bool IsSeachNoStartSalesPresell { set; get; }

        /// <summary>
        /// 邮费价格
        /// </summary>
        public string loadingFeePrice { set; get; }
    }

    /// <summary>
    /// All three flags default to false, and idstr is one string.
    /// </summary>
    public class UpdateCartState
    {
        public string dbkey { set; get; }
        public string idstr { set; get; }
        public string CustomerId { set; get; }
        /// <summary>
        /// 是否修改选中状态
        /// </summary>
        public bool isCalculation { set; get; }
        /// <summary>
        /// 是否管理后台创建订单  true 按实际数量  不允许为0
        /// </summary>
        public bool isMancOrder { set; get; }

        /// <summary>
        /// 是否查询未到预售时间的商品，添加购物车时使用
        /// </summary>
        public bool IsSeachNoStartSalesPresell { set; get; }
    }

    /// <summary>
    /// Same dbkey, customer and isMancOrder members as CartList. It carries no minimum or maximum
    /// values itself.
    /// </summary>
    public class CheckProductMaxOrMinCount
    {
        /// <summary>
        /// 对应数据库
        /// </summary>
        public string dbkey { set; get; }

        /// <summary>
        /// Customerid
        /// </summary>
        public string customerId { set; get; }

        /// <summary>
        /// 订单类型
        /// </summary>
        public string type { set; get; }

        //是否后台创建订单
        public bool isMancOrder { set; get; }

        /// <summary>
        /// 是否查询未到预售时间的商品，添加购物车时使用
        /// </summary>
        public bool IsSeachNoStartSalesPresell { set; get; }
    }

    /// <summary>
    /// Carries only the context and one cartid string, with no price value.
    /// </summary>
    public class UpdatePrice
    {
        public string dbkey { set; get; }
        public string CustomerId { set; get; }
        /// <summary>
        /// 购物车ID
        /// </summary>
        public string cartid { set; get; }
        //是否后台创建订单
        public bool isMancOrder { set; get; }

        /// <summary>
        /// 是否查询未到预售时间的商品，添加购物车时使用
        /// </summary>
        public bool IsSeachNoStartSalesPresell { set; get; }
    }

    /// <summary>
    /// unitJson is kept as raw text for the receiver to parse. unitId and cartid sit beside it as
    /// separate strings.
    /// </summary>
    public class updateCartUnit
    {
        public string dbkey { set; get; }
        public string unitId { set; get; }
        public string cartid { set; get; }
        //unitJson{newUnitId:"aaaaaaaaaaaa",unitid:"bbbbbbbbbbbbb",qty:19}
        public string unitJson{ set; get; }

        //是否后台创建订单
        public bool isMancOrder { set; get; }

        /// <summary>
        /// 是否查询未到预售时间的商品，添加购物车时使用
        /// </summary>
        public bool IsSeachNoStartSalesPresell { set; get; }
    }

    //获取外部链接访问时获取的折扣规则显示控制
    public class GetDistrilRuleDesOrSale
    {
        /// <summary>
        /// flag is an int whose values are not defined here, and price is a string. The two bool
        /// flags default to false.
        /// </summary>
        public string mid { set; get; }
        public string pid { set; get; }
        public string quarazoDataId { set; get; }
        public string customerId { set; get; }
        public int flag { set; get; }
        /// <summary>
        /// 是否预售
        /// </summary>
        public bool isSalePress { set; get; }
        /// <summary>
        /// 价格
        /// </summary>
        public string price { set; get; }
        /// <summary>
        /// 直播分享使用
        /// </summary>
        public string liveId { set; get; }
        /// <summary>
        /// 是否查询未到预售时间的商品，添加购物车时使用
        /// </summary>
        public bool IsSeachNoStartSalesPresell { set; get; }
    }

    /// <summary>
    /// IsReplace is a string, so the codes documented below arrive as "1" or "2" text and must be
    /// compared as text or parsed.
    /// </summary>
    public class ProductReorder
    {
        public string dbkey { set; get; }
        public string orderId { set; get; }
        public string customerId { set; get; }
        //用户id，为-1和"“时表示直接操作新商城数据库
        public string sysUserId { set; get; }
        //IsReplace: 2是替换，1是加入，未未知订单里替换两次
        public string IsReplace { set; get; }

        /// <summary>
        /// 是否查询未到预售时间的商品，添加购物车时使用
        /// </summary>
        public bool IsSeachNoStartSalesPresell { set; get; }
    }

    /// <summary>
    /// menus is null until assigned.
    /// </summary>
    public class attributionAreaReturnObj
    {
        public List<attributionAreaObj> menus { get; set; }
    }
}
