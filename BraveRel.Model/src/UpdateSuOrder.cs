/*
 * Declares request shapes for order and payment handling. These are an order-update request, list
 * and distribution query parameters, a product-and-quantity pair, an SMS registration form, and a
 * payment request that nests order details and a set of pay parameters. All are auto-properties
 * with no logic. Prices, dates, ids and embedded JSON travel as strings, so parsing and checks
 * happen wherever the objects are consumed.
 */
namespace BraveRel.Model
{
    /// <summary>
    /// OrderPrice, specialPrice, ChangeLoadingFee, deletestrId, updatejson, addProductJson and
    /// remarkList are raw strings; nothing here converts them. userType is an int, so the codes its
    /// doc comment writes as 01 to 06 arrive as 1 to 6. An unset userType is 0, which is none of
    /// those codes, while an unset orderSource is also 0, the first source in its list.
    /// </summary>
    public class UpdateSuOrder
    {
        /// <summary>
        /// 单号
        /// </summary>
        public string dbkey { set; get; }

        /// <summary>
        /// 价格
        /// </summary>
        public string OrderPrice { set; get; }

        /// <summary>
        /// 权重
        /// </summary>
        public string newPrivilegePrice { set; get; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public string orderId { set; get; }

        /// <summary>
        /// 沟通结果
        /// </summary>
        public string communication { set; get; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { set; get; }

        /// <summary>
        /// 送货时间
        /// </summary>
        public string ReceiveTime { set; get; }

        /// <summary>
        /// 删除的产品id
        /// </summary>
        public string deletestrId { set; get; }

        /// <summary>
        /// 需要更新的产品
        /// </summary>
        public string updatejson { set; get; }

        /// <summary>
        /// 收货地址
        /// </summary>
        public string addressId { set; get; }

        /// <summary>
        /// 是否为供应商
        /// </summary>
        public bool isSupplier { set; get; }

        /// <summary>
        /// 是否为审核员
        /// </summary>
        public bool isAppover { set; get; }

        /// <summary>
        /// 当前用户ID
        /// </summary>
        public string sysUserId { set; get; }

        /// <summary>
        /// 当前操作订单的用户id
        /// 销售01
        /// 供应商02
        /// 订单员03
        /// 仓库管理员04
        /// 配送员05
        /// 财务06
        /// </summary>
        public int userType { set; get; }

        /// <summary>
        /// 保存该订单
        /// </summary>
        public bool isSave { set; get; }

        /// <summary>
        /// 成交价
        /// </summary>
        public string specialPrice { set; get; }

        /// <summary>
        /// 成交价原因
        /// </summary>
        public string specialCause { set; get; }
        /// <summary>
        /// 添加的产品
        /// </summary>
        public string addProductJson { set; get; }
        /// <summary>
        /// 是否修改过程数据
        /// </summary>
        public bool isUpdateProcessData { get; set; }

        /// <summary>
        /// 前台订单备注记录数据
        /// </summary>
        public string remarkList { set; get; }
        /// <summary>
        /// 装卸费
        /// </summary>
        public string ChangeLoadingFee { get; set; }
        /// <summary>
        /// 订单来源,0.客户端；1.商户端；2.后台
        /// </summary>
        public int orderSource { get; set; }
    }
    /// <summary>
    /// None of these properties has an initializer, so unset strings are null and unset ints are 0,
    /// including pagesize. StartDate and endDate are text and are not parsed here.
    /// </summary>
    public class OrderListParameter
    {
        public string dbkey { set; get; }
        public string customerId { set; get; }
        public string Payment { set; get; }
        public string StartDate { set; get; }
        public string endDate { set; get; }
        public int state { set; get; }
        public int pagesize { set; get; }
        public int pageIndex { set; get; }
        public string search { get; set; }
    }

    /// <summary>
    /// levelId and levelNum are strings, so their numeric form, if any, is parsed by the consumer.
    /// </summary>
    public class GetDistributionListParameter
    {
        public string mid { set; get; }
        public string customerId { set; get; }
        public int pageSize { set; get; }
        public int pageIndex { set; get; }
        public string search { set; get; }
        public string beginTime { set; get; }
        public string endTime { set; get; }
        public string levelId { get; set; }
        public string levelNum { get; set; }
    }

    /// <summary>
    /// Both are long. OrderCount has no bounds here, so zero or negative quantities are kept as
    /// given.
    /// </summary>
    public class BuyProductParameter
    {
        public long ProductId { set; get; }
        public long OrderCount { set; get; }
    }

    /// <summary>
    /// Every property starts as an empty string, so any field never assigned reads as "", though
    /// null can still be set explicitly.
    /// </summary>
    public class SMSRegisterParam
    {
        public string mid { get; set; } = string.Empty;
        public string affidataId { get; set; } = string.Empty;
        public string phone { get; set; } = string.Empty;
        public string phoneCode { get; set; } = string.Empty;
        public string password { get; set; } = string.Empty;
        public string staffId { get; set; } = string.Empty;
        public string account { get; set; } = string.Empty;
        public string linkName { get; set; } = string.Empty;
        public string customerName { get; set; } = string.Empty;
        public string recommandId { get; set; } = string.Empty;
        public string source { get; set; } = string.Empty;
    }


    /// <summary>
    /// Both nested objects start null until assigned, so reading orderinfo.orderId needs orderinfo
    /// set first.
    /// </summary>
    public class PayRequesEntity
    {
        public orderInfo orderinfo { set; get; }
        public RequesEntity requesEntity { set; get; }

    }

    public class orderInfo
    {
        public string des { set; get; }
        public string orderId { set; get; }
        /// <summary>
        /// orderId, out_trade_no and orderno are three independent strings; nothing in this class
        /// links them.
        /// </summary>
        public string out_trade_no { set; get; }
        public string money { set; get; }
        public string orderno { set; get; }
    }

    /// <summary>
    /// All five values are strings, including timeStamp. Serializers that map by property name will
    /// use these exact lowercase names.
    /// </summary>
    public class RequesEntity
    {
        public string timeStamp { set; get; }
        public string nonceStr { set; get; }
        public string package { set; get; }
        public string signType { set; get; }
        public string paySign { set; get; }
    }
}
