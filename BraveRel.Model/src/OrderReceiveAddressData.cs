/*
 * Holds a receiving address tied to one order through OrderId and to a customer Guid. It stores a
 * name, a province, city and area each as an integer code and a name, the street address, a
 * consignee and two phone fields. AddressInfo builds the full address from the three names and
 * Address only, so the integer codes take no part and can disagree with the names without changing
 * the text. IdStr and OrderIdStr render the 64-bit keys as text; everything else is a plain
 * get/set with no checks.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary> 
    /// 订单收货地址(OrderReceiveAddressData)实体类
    /// </summary>
    [Serializable]
    public class OrderReceiveAddressData
    {
        #region 字段定义

        private Int64 _id;
        private Int64 _orderid;
        private Guid _receiveaddresscustomerid;
        private string _name;
        /// <summary>
        /// _province, _city and _area are integer codes that default to 0; nothing here checks them
        /// against the matching name fields.
        /// </summary>
        private int _province;
        private string _provincename;
        private int _city;
        private string _cityname;
        private int _area;
        private string _areaname;
        private string _address;
        private string _consignee;
        /// <summary>
        /// _phone and _telephone are both free text with no format check.
        /// </summary>
        private string _phone;
        private string _telephone;
        /// <summary>
        /// Until it is assigned, _createtime stays DateTime.MinValue.
        /// </summary>
        private DateTime _createtime;

        #endregion

        #region 构造函数

        /// <summary>
        /// 订单收货地址(OrderReceiveAddressData)构造函数
        /// </summary>
        public OrderReceiveAddressData()
        {
        }
        #endregion

        #region 属性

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
        /// Text of Id, rebuilt on each read, so 42 gives "42".
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }
        public Int64 OrderId
        {
            get
            {
                return _orderid;
            }
            set
            {
                _orderid = value;
            }
        }
        /// <summary>
        /// Text of OrderId, rebuilt the same way and without a setter.
        /// </summary>
        public string OrderIdStr { get { return OrderId.ToString(); } }
        /// <summary>
        /// ReceiveAddressCustomerId is a Guid and stays Guid.Empty until it is set.
        /// </summary>
        public Guid ReceiveAddressCustomerId
        {
            get
            {
                return _receiveaddresscustomerid;
            }
            set
            {
                _receiveaddresscustomerid = value;
            }
        }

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

        public int Province
        {
            get
            {
                return _province;
            }
            set
            {
                _province = value;
            }
        }

        public string ProvinceName
        {
            get
            {
                return _provincename;
            }
            set
            {
                _provincename = value;
            }
        }

        public int City
        {
            get
            {
                return _city;
            }
            set
            {
                _city = value;
            }
        }

        public string CityName
        {
            get
            {
                return _cityname;
            }
            set
            {
                _cityname = value;
            }
        }

        public int Area
        {
            get
            {
                return _area;
            }
            set
            {
                _area = value;
            }
        }

        public string AreaName
        {
            get
            {
                return _areaname;
            }
            set
            {
                _areaname = value;
            }
        }

        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
            }
        }

        public string Consignee
        {
            get
            {
                return _consignee;
            }
            set
            {
                _consignee = value;
            }
        }

        public string Phone
        {
            get
            {
                return _phone;
            }
            set
            {
                _phone = value;
            }
        }

        public string Telephone
        {
            get
            {
                return _telephone;
            }
            set
            {
                _telephone = value;
            }
        }

        public DateTime CreateTime
        {
            get
            {
                return _createtime;
            }
            set
            {
                _createtime = value;
            }
        }

        /// <summary>
        /// Concatenates the parts with no separators and treats null parts as empty. For example,
        /// ProvinceName "P", CityName "C", AreaName null and Address "X" give "PCX".
        /// </summary>
        public string AddressInfo { get { return ProvinceName + CityName + AreaName + Address; } }

        #endregion
    }
}
