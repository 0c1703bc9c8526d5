using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    //仓库信息表 
    /// <summary>
    ///     仓库信息表 实体类
    /// </summary>
    [Serializable]
    public class StockRoom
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
        ///     仓库编号
        /// </summary>
        [Required(ErrorMessage = "仓库编号不能为空")]
        public string RoomNo { get; set; }

        /// <summary>
        ///     仓库名称
        /// </summary>
        [Required(ErrorMessage = "仓库名称不能为空")]
        public string RoomName { get; set; }

        /// <summary>
        ///     仓库面积
        /// </summary>
        public int RoomSize { get; set; }

        /// <summary>
        ///     仓库所属地区编号
        /// </summary>
        public Int64 AreaId { get; set; }

        /// <summary>
        /// This is the area id as a string, to keep 64-bit precision.
        /// </summary>
        public string AreaIdStr
        {
            get { return AreaId.ToString(); }
        }

        /// <summary>
        ///     仓库地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        ///     仓库负责人
        /// </summary>
        public string StoreManager { get; set; }

        /// <summary>
        ///     备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        ///     是否发布(审核)
        /// </summary>
        public bool Release { get; set; }

        /// <summary>
        ///     是否缺省仓库
        /// </summary>
        public bool IsDefault { get; set; }
    }
}
