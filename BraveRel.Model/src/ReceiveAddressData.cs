/*
 * Holds one delivery address for a customer: numeric province, city and area codes, a street
 * address, the consignee, phone numbers, and default and release flags. The display names for the
 * three regions and the Pca text are separate stored strings. Nothing here derives them from the
 * numeric codes, so they match only if the code that fills the object sets both. Validation
 * attributes mark the region codes, address and consignee as required when a DataAnnotations
 * validator runs; the setters themselves accept any value.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// ReceiveAddressData：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class ReceiveAddressData
    {
        /// <summary>
        /// Backing field for Pca; null until set.
        /// </summary>
        private string pca;

        public ReceiveAddressData()
        { }
        #region Model
        private long _id;
        private Guid _customerid;
        private string _name;
        private int _province;
        private int _city;
        private int _area;
        private string _address;
        private string _consignee;
        private string _phone;
        private string _telephone;
        private bool _isdefault;
        private bool _release;
        private DateTime _createTime;
        public string Pca
        {
            get { return pca; }
            set { pca = value; }
        }

        public string ProvinceName { get; set; }

        public string CityName { get; set; }

        public string AreaName { get; set; }

        /// <summary>
        /// IsTemp and IsCanEdit are plain flags with no effect inside this class; both default to
        /// false.
        /// </summary>
        public bool IsTemp { get; set; }

        public bool IsCanEdit { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
            }
        }
        /// <summary>
        /// 所属企业编号
        /// </summary>
        public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }
        /// <summary>
        /// 收货地址标题
        /// </summary>
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// 省
        /// </summary>
        [Required(ErrorMessage = "省份不能为空")]
        [BraveRel.Validate.IntValidation(ErrorMessage = "省份不能为空")]
        public int Province
        {
            // An unset code stays 0 rather than null. Both attributes carry the same message, so a
            // failure from either reads the same to the user.
            set { _province = value; }
            get { return _province; }
        }
        /// <summary>
        /// 市
        /// </summary>
        [Required(ErrorMessage = "城市不能为空")]
        [BraveRel.Validate.IntValidation(ErrorMessage = "城市不能为空")]
        public int City
        {
            set { _city = value; }
            get { return _city; }
        }
        [Required(ErrorMessage = "地区不能为空")]
        [BraveRel.Validate.IntValidation(ErrorMessage = "地区不能为空")]
        public int Area
        {
            set { _area = value; }
            get { return _area; }
        }
        /// <summary>
        /// 详细地址
        /// </summary>
        [Required(ErrorMessage = "收货地址不能为空")]
        public string Address
        {
            set { _address = value; }
            get { return _address; }
        }
        /// <summary>
        /// 收货人
        /// </summary>
        [Required(ErrorMessage = "收货人不能为空")]
        public string Consignee
        {
            set { _consignee = value; }
            get { return _consignee; }
        }
        /// <summary>
        /// 手机
        /// </summary>
        public string Phone
        {
            // Phone and Telephone are both optional here; no attribute requires either one or
            // checks its format.
            set { _phone = value; }
            get { return _phone; }
        }
        /// <summary>
        /// 固定电话
        /// </summary>
        public string Telephone
        {
            set { _telephone = value; }
            get { return _telephone; }
        }
        /// <summary>
        /// 是否默认
        /// </summary>
        public bool IsDefault
        {
            // Nothing here keeps IsDefault unique among one customer's addresses.
            set { _isdefault = value; }
            get { return _isdefault; }
        }
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createTime = value; }
            get { return _createTime; }
        }
        #endregion




    }
}
