using System;

namespace BraveRel.Model
{
    //入库单表 
    /// <summary>
    ///     入库单表 实体类
    /// </summary>
    [Serializable]
    public class StockIn
    {
        /// <summary>
        ///     Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     厂家Id
        /// </summary>
        public Guid ManufacturersId { get; set; }

        /// <summary>
        ///     经销商客户账户Id
        /// </summary>
        public Guid CustomerId { get; set; }

        /// <summary>
        ///     单据ID
        /// </summary>
        public Guid BillId { get; set; }

        /// <summary>
        ///     单据号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        ///     制单时间
        /// </summary>
        public DateTime BillDate { get; set; }

        /// <summary>
        ///     单据类型
        /// </summary>
        public int BillTypeId { get; set; }

        /// <summary>
        ///     单据状态
        /// </summary>
        public int BillStatusId { get; set; }

        /// <summary>
        ///     默认仓库ID
        /// </summary>
        public Guid RoomId { get; set; }

        /// <summary>
        ///     供应商编号
        /// </summary>
        public Guid SupplierId { get; set; }

        /// <summary>
        ///     订单主表Id
        /// </summary>
        public long OrderId { get; set; }

        /// <summary>
        /// This is the order header id as a string, to keep 64-bit precision.
        /// </summary>
        public string OrderIdStr
        {
            get { return OrderId.ToString(); }
        }

        /// <summary>
        ///     摘要
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        ///     制单人
        /// </summary>
        public string CreateMan { get; set; }

        /// <summary>
        ///     创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        ///     是否发布(审核)
        /// </summary>
        public bool Release { get; set; }

        /// <summary>
        ///     分销订单所用 供应商订单标记
        /// </summary>
        public bool IsSupplierOrder { get; set; }

        /// <summary>
        ///     供应商物流表编号
        /// </summary>
        public long SupplierLogisticId { get; set; }

        /// <summary>
        /// This is the supplier logistics id as a string, for precision in clients.
        /// </summary>
        public string SupplierLogisticIdStr
        {
            get { return SupplierLogisticId.ToString(); }
        }

        // Named by DAL ReturnBillDal/SupplierOrderDal as StockIn.X
        /// <summary>
        /// 入库单状态（BillStatusId；值同 StockInOrderType：2已审核 3作废）
        /// </summary>
        public enum BillStatus
        {
            Complete = 2,
            已入库 = 2,
            Invalid = 3
        }
        /// <summary>
        /// 入库类型（BillTypeId；值同 StockInType：3退货入库）
        /// </summary>
        public enum BillType
        {
            ReturnBillIn = 3
        }
    }
}
