/*
 * Holds one brand record as a serializable set of properties: an id with its text twin, owning
 * manufacturer and customer ids, a name and sort order, release and agency flags, links to an
 * alliance library and an image name. Only Name carries a validation rule, so the other members
 * accept any value, including null strings.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// [Serializable] lets runtime formatters copy the private backing fields, so renaming a field
    /// changes the serialized shape.
    /// </summary>
    [Serializable]
    public class BrandData
    {
        private long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Computed from Id on every read and never stored, so it cannot drift from Id. As text, a
        /// 64-bit id keeps every digit where a double-based JSON reader would round values above
        /// 2^53.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

		private string _name;
        /// <summary>
        /// By default Required rejects null, empty and whitespace-only names, and validation then
        /// reports this message.
        /// </summary>
        [Required(ErrorMessage = "名称不能为空")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

		private int _orderindex;
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }

		private bool _release;
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// 品牌所属采购商
        /// </summary>
        private Guid _CustomerId;
        public Guid CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; }
        }

        /// <summary>
        /// 是否代理
        /// </summary>
        private bool _IsAgency;
        public bool IsAgency
        {
            get { return _IsAgency; }
            set { _IsAgency = value; }
        }

        /// <summary>
        /// 品牌归属于联盟库
        /// </summary>
        public Guid QuarazoDataId { get; set;}
        /// <summary>
        /// 品牌归属联盟库的名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 联盟商家记录品牌归属的左右采购商
        /// </summary>
        private string _itemid;
        public string ItemId
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        /// <summary>
        /// 品牌图片（自助申请品牌）
        /// </summary>
        private string _brandimg;
        public string BrandImg
        {
            get { return _brandimg; }
            set { _brandimg = value; }
        }

    }
}
