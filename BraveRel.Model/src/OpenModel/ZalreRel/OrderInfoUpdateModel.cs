using System.Collections.Generic;

namespace BraveRel.Model.OpenModel.ZalreRel
{
    /// <summary>
    /// 订单修改Model
    /// </summary>
    public class LZOrderUpdateInfo
    {
        /// <summary>
        /// Erp订单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 期望收货时间
        /// </summary>
        public string ReceiveTime { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public string Communication { get; set; }

        /// <summary>
        /// 商品信息
        /// </summary>
        public List<OrderInfoProduct> OrderProductList { get; set; }

        /// <summary>
        /// 收货地址
        /// </summary>
        public OrderInfoReceiveAddress ReceiveAddressInfo { get; set; }
    }

    /// <summary>
    /// 订单取消/修改 商品模型
    /// </summary>
    public class OrderInfoProduct
    {
        /// <summary>
        /// Erp商品编码
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal UnitCount { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 0 取消商品 1 新增 2 修改
        /// </summary>
        public int State { get; set; }
    }

    /// <summary>
    /// 订单地址信息
    /// </summary>
    public class OrderInfoReceiveAddress
    {
        /// <summary>
        /// 收货地址Code
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 收件人
        /// </summary>
        public string Consignee { get; set; }

        /// <summary>
        /// 收件人手机
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 收件人电话
        /// </summary>
        public string Telephone { get; set; }

        /// <summary>
        /// 收件人省名称
        /// </summary>
        public string ProvinceName { get; set; }

        /// <summary>
        /// 收件人城市名称
        /// </summary>
        public string CityName { get; set; }

        /// <summary>
        /// 收件人区县名称
        /// </summary>
        public string AreaName { get; set; }

        /// <summary>
        /// 收件人详细地址
        /// </summary>
        public string Address { get; set; }
    }
}
