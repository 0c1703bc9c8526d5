using System;

namespace BraveRel.Model
{
    //出库单表 
    /// <summary>
    ///     出库单表 实体类
    /// </summary>
    [Serializable]
    public class StockOut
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
        ///     固定出库仓库ID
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
        ///     物流公司
        /// </summary>
        public long LogisticsId { get; set; }

        /// <summary>
        /// This is the logistics company id as a string, for precision in clients.
        /// </summary>
        public string LogisticsIdStr
        {
            get { return LogisticsId.ToString(); }
        }

        /// <summary>
        /// ERP出库单号
        /// </summary>
        public string ErpOutOrderNo { get; set; }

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

        // Named by DAL ReturnBillDal as StockOut.BillStatus
        /// <summary>
        /// 出库单状态（BillStatusId；值同 StockOutOrderType：3作废）
        /// </summary>
        public enum BillStatus
        {
            Invalid = 3
        }
    }
}
