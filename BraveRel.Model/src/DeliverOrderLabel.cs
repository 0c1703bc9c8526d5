using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 发货单打印数据实体
    /// </summary>
    public class DeliverOrderLabel
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        public Int64 OrderId { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 所属客户的门店（二级客户）
        /// </summary>
        public string ShopName { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 客户下单的主账户
        /// </summary>
        public string SubName { get; set; }

        /// <summary>
        /// 收货人
        /// </summary>
        public string Consignee { get; set; }

        /// <summary>
        /// 手机号码（收货人联系方式）
        /// </summary>
        public string LinkmanPhone { get; set; }

        /// <summary>
        /// 收货人地址
        /// </summary>
        public string ReceiveAddress { get; set; }

        /// <summary>
        /// 下单时间 (yyyy-MM-dd HH:mm)
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 件数
        /// </summary>
        public int PackageQty { get; set; }

        /// <summary>
        /// 包裹单号
        /// </summary>
        public string PackageNo { get; set; }


        /// <summary>
        /// 包裹条码
        /// </summary>
        public string PackageBarcode { get; set; }


    }
}
