/*
 * Describes a packing type for a manufacturer: a name, three decimal dimensions, an order index, a
 * release flag, a CustomerId, an IsAgency flag and a separate QuarazoDataId. Validation is
 * declared through attributes on Name and the three dimensions. These take effect only when
 * something such as Validator.TryValidateObject inspects the object; setting a property directly
 * never checks them.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    [Serializable]
    public class ProductPackingData
    {
        private Int64 _id;
        private Guid _manufacturersid;
        private string _name;
        private Decimal _long;
        private Decimal _width;
        private Decimal _height;
        private Int32 _orderindex;
        private bool _release;
        /// <summary>
        /// _CustomerId and _IsAgency are plain values, and nothing here sets one from the other.
        /// </summary>
        private Guid _CustomerId;
        private bool _IsAgency;

        /// <summary>
        /// QuarazoDataId is an auto-property unrelated to Id; nothing here links the two.
        /// </summary>
        public Guid QuarazoDataId { get; set; }

        public Int64 Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Text of Id, rebuilt on each read.
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }
        
        public Guid ManufacturersId
        {
            get
            {
                return _manufacturersid;
            }
            set
            {
                _manufacturersid = value;
            }
        }

        /// <summary>
        /// RequiredAttribute fails a null, empty or whitespace-only string unless AllowEmptyStrings
        /// is set, so this message appears in all three cases.
        /// </summary>
        [Required(ErrorMessage = "包装名称不能为空")]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// On a non-nullable decimal, [Required] can never fail because 0 is not null, so the zero
        /// case rests on DecimalValidation, as its message says; Width and Height below use the
        /// same pair.
        /// </summary>
        [Required(ErrorMessage = "长(体积)不能为空")]
        [Validate.DecimalValidation(ErrorMessage = "长(体积)不能为0")]
        public Decimal Long
        {
            get
            {
                return _long;
            }
            set
            {
                _long = value;
            }
        }

        [Required(ErrorMessage = "宽(体积)不能为空")]
        [Validate.DecimalValidation(ErrorMessage = "宽(体积)不能为0")]
        public Decimal Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        [Required(ErrorMessage = "高(体积)不能为空")]
        [Validate.DecimalValidation(ErrorMessage = "高(体积)不能为0")]
        public Decimal Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        public Int32 OrderIndex
        {
            get
            {
                return _orderindex;
            }
            set
            {
                _orderindex = value;
            }
        }

        public bool Release
        {
            get
            {
                return _release;
            }
            set
            {
                _release = value;
            }
        }

        public Guid CustomerId
        {
            get
            {
                return _CustomerId;
            }
            set
            {
                _CustomerId = value;
            }
        }

        public bool IsAgency
        {
            get
            {
                return _IsAgency;
            }
            set
            {
                _IsAgency = value;
            }
        }

    }
}
