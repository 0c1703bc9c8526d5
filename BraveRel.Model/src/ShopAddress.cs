/*
 * Holds a shop's name, address and map coordinates for one customer of one manufacturer, as a
 * serializable object of plain get/set properties. The four [Required] attributes are
 * DataAnnotations rules that take effect only when a validator runs over the object; the setters
 * themselves accept anything.
 */
using System;
using System.ComponentModel.DataAnnotations;


namespace BraveRel.Model
{

    /// <summary>
    /// 店铺地址
    /// </summary>
    [Serializable]
    public class ShopAddress
    {
        
        private long _id;
        private Guid _manufacturersid;
        private Guid _customerId;
        private string _shopname;
        private string _address;
        private string _longitude;
        private string _latitude;
        private string _description;
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 获取Id(string类型)
        /// </summary>
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
            }
        }

        /// <summary>
        /// 厂家Id
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 客户Id
        /// </summary>
        public Guid CustomerId
        {
            // The backing field is named _customerId, unlike the all-lowercase names of its
            // neighbours. Under [Serializable], that field name is part of the serialized shape.
            get { return _customerId; }
            set { _customerId = value; }
        }

        /// <summary>
        /// 店铺名称
        /// </summary>
        [Required(ErrorMessage = "店铺名称不能为空")]
        public string ShopName
        {
            get { return _shopname; }
            set { _shopname = value; }
        }

        /// <summary>
        /// 店铺地址
        /// </summary>
        [Required(ErrorMessage = "店铺地址不能为空")]
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

       
        /// <summary>
        /// 坐标经度
        /// </summary>
        [Required(ErrorMessage = "坐标经度不能为空")]
        public string Longitude
        {
            // Longitude and Latitude are strings, so [Required] checks only that they are not
            // null, empty or whitespace. A value such as "abc", or one outside the usual
            // coordinate ranges, still passes.
            get { return _longitude; }
            set { _longitude = value; }
        }

        /// <summary>
        /// 坐标纬度
        /// </summary>
        [Required(ErrorMessage = "坐标维度不能为空")]
        public string Latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Description
        {
            // Description carries no validation attribute, so it may stay null.
            get { return _description; }
            set { _description = value; }
        }

    }
}
