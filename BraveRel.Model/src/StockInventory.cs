using System;

namespace BraveRel.Model
{
    //盘点单表
    /// <summary>
    ///     盘点单表 实体类
    /// </summary>
    [Serializable]
    public class StockInventory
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
        ///     单据名称
        /// </summary>
        public string BillName { get; set; }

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
        ///     摘要
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        ///     盘点人
        /// </summary>
        public string InventoryMan { get; set; }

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
    }
}
