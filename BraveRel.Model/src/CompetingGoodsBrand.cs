/*
 * Describes one brand as a serializable record of simple fields. It has a text form of its 64-bit
 * id computed on read and a required-name rule that DataAnnotations validation enforces.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 竞品品牌
    /// </summary>
    [Serializable]
    public class CompetingGoodsBrand
    {
        private Int64 _id;

        private Guid _manufacturersid;

        /// <summary>
        /// 品牌名称
        /// </summary>
        private string _name;

        /// <summary>
        /// 排序字段
        /// </summary>
        private int _orderindex;

        /// <summary>
        /// 是否可用
        /// </summary>
        private bool _release;

        /// <summary>
        /// Capitalised unlike its neighbours; field-based serializers use this exact name, so
        /// renaming it for consistency changes the serialized form.
        /// </summary>
        private Guid _CustomerId;

        /// <summary>
        /// 是否代理
        /// </summary>
        private bool _IsAgency;

        /// <summary>
        /// 主键编号
        /// </summary>
        public Int64 Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public String IdStr 
        { 
            // Recomputed from Id on every read, and has no setter.
            get { return Id.ToString(); }
        }
        /// <summary>
        /// 厂家编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 品牌名称
        /// </summary>
        [Required(ErrorMessage="名称不能为空")]
        public string Name
        {
            // The [Required] rule fails validation for null, empty or whitespace-only names
            // because AllowEmptyStrings is left false. The property itself accepts any value, so
            // the rule applies only when a validator runs.
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 排序字段
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        public Guid CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; }
        }
        /// <summary>
        /// 是否代理
        /// </summary>
        public bool IsAgency
        {
            get { return _IsAgency; }
            set { _IsAgency = value; }
        }
    }
}
