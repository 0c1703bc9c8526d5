using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// One product row of an outbound shipment, with order, unit, stock and courier data together.
    /// The *Str fields with "2" are stored apart from the long ids and are not kept in sync with
    /// them.
    /// </summary>
    public class MergeOutputDetailProduct
    {
        /// <summary>
        /// 出库单Id
        /// </summary>
        public long OutputId { get; set; }
        /// <summary>
        /// Derived from OutputId, unlike OutputId2Str, which callers set on their own.
        /// </summary>
        public string OutputIdStr
        {
            get { return OutputId.ToString(); }
        }

        /// <summary>
        ///出库单Id
        /// </summary>
        public string OutputId2Str { get; set; }

        /// <summary>
        /// 订单Id
        /// </summary>
        public long OrderId { get; set; }
        /// <summary>
        /// Derived from OrderId; OrderId2Str is a separate value that may differ.
        /// </summary>
        public string OrderIdStr
        {
            get { return OrderId.ToString(); }
        }

        /// <summary>
        /// 订单Id
        /// </summary>
        public string OrderId2Str { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 下单日期
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 收货时间
        /// </summary>
        public DateTime ReceiveTime { get; set; }

        /// <summary>
        /// string型下单日期
        /// </summary>
        public string CreateTimeStr { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        public long ProductId { get; set; }
        /// <summary>
        /// Derived from ProductId; ProductId2Str is set separately.
        /// </summary>
        public string ProductIdStr
        {
            get { return ProductId.ToString(); }
        }

        /// <summary>
        /// 商品Id
        /// </summary>
        public string ProductId2Str { get; set; }
        /// <summary>
        /// 产品图片
        /// </summary>
        public string ImgName { get; set; }
        /// <summary>
        /// 产品URL
        /// </summary>
        public string ImgUrl { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 商品规格
        /// </summary>
        public string SpecsName { get; set; }

        /// <summary>
        /// 型号
        /// </summary>
        public string ModelNum { get; set; }

        /// <summary>
        /// 计量单位
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 能否使用计量单位
        /// </summary>
        public bool IsUnit { get; set; }
        /// <summary>
        /// 计量名称
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 商品计量总数量
        /// </summary>
        public decimal ProductVolume { get; set; }
        /// <summary>
        /// 订货单位
        /// </summary>
        public long OrderUnitId { get; set; }
        /// <summary>
        /// 订货单位名称
        /// </summary>
        public string OrderUnitName { get; set; }
        /// <summary>
        /// 订货单位换算率
        /// </summary>
        public decimal OrderConversion { get; set; }
        /// <summary>
        /// 订货价格
        /// </summary>
        public decimal OrderPrice { get; set; }
        /// <summary>
        /// 订货单位数量
        /// </summary>
        public decimal OrderUnitCount { get; set; }
        /// <summary>
        /// 订货数量
        /// </summary>
        public decimal OrderCount { get; set; }

        /// <summary>
        /// 出库数量
        /// </summary>
        public decimal OutputCount { get; set; }
        /// <summary>
        /// 当前出库数量
        /// </summary>
        public decimal CurOutputCount { get; set; }
        /// <summary>
        /// 当前出库仓库
        /// </summary>
        public Guid CurOutputRoomId { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public string RoomName { get; set; }

        /// <summary>
        /// 是否赠品
        /// </summary>
        public bool IsGift { get; set; }

        /// <summary>
        /// 库位实际计量数量
        /// </summary>
        public decimal FactRoomQty { get; set; }

        /// <summary>
        /// 库位实际订货数量
        /// </summary>
        public decimal FactQty { get; set; }

        /// <summary>
        /// 库位实际订货数量 - 当前转单数量
        /// </summary>
        public decimal FactSurplusRoomQty { get; set; }
        /// <summary>
        /// 库位实际数量
        /// </summary>
        public string FactQtys { get; set; }

        /// <summary>
        /// 商品库位列表
        /// </summary>
        public IList<Stock> StockList { get; set; }

        /// <summary>
        /// 此商品的采购商Id
        /// </summary>
        public Guid StaffCustomerId { get; set; }

        /// <summary>
        /// ReceiveAddressId
        /// </summary>
        public long ReceiveAddressId { get; set; }

        /// <summary>
        /// 商品是否可见
        /// </summary>
        public bool isShow { get; set; }
        /// <summary>
        /// 商品是否选择
        /// </summary>
        public bool isChecked { get; set; }

        /// <summary>
        /// 物流Id
        /// </summary>
        public long LogisticsId { get; set; }

        /// <summary>
        /// 物流状态
        /// 0未发上0未发货1已发货2已装车
        /// </summary>
        public int LogisticsState { get; set; }

        /// <summary>
        /// 出库单KdNo
        /// </summary>
        public string OutputNo { get; set; }

        /// <summary>
        /// Free text; may be null.
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// ProductCustomerId and CustomSpecs are plain values; nothing here checks them against
        /// SupplierId or IsFromSupply.
        /// </summary>
        public Guid ProductCustomerId { get; set; }
        public string CustomSpecs { get; set; }

        /// <summary>
        /// 是否是供货商提货
        /// </summary>
        public bool IsFromSupply { get; set; }
        /// <summary>
        /// 供货商ID
        /// </summary>
        public Guid SupplierId { get; set; }
    }
}
