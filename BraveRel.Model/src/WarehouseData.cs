/*
 * Models one warehouse record with a long id, an owner id, a name, a number, an address, a default
 * flag and a soft-delete flag. Property names are lower camel case, so serialization output uses
 * those spellings. idStr and manufacturersIdStr are computed from their longs on each read.
 */
using System;

namespace BraveRel.Model
{
	/// <summary>
	/// 仓库表
	/// </summary>
    [Serializable]
	public class WarehouseData
	{
        #region Model
        private long _id;
        private long _manufacturersid;
        private string _name;
        private string _warehouseno;
        private string _address;
        private bool _isdefault;
        private bool _release;

        public long id
        {
            set { _id = value; }
            get { return _id; }
        }
        public string idStr
        {
            get { return this.id.ToString(); }
        }
		/// <summary>
		/// 厂商Id
		/// </summary>
        public long manufacturersId
		{
            // manufacturersId is a long here, while StaffData and UnitData hold ManufacturersId as
            // a Guid.
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
		}
        public string manufacturersIdStr
        {
            get { return this.manufacturersId.ToString(); }
        }

		/// <summary>
		/// 仓库名称
		/// </summary>
        public string name
		{
            set { _name = value; }
            get { return _name; }
		}

        /// <summary>
        /// 仓库编号
        /// </summary>
        public string warehouseNo
        {
            set { _warehouseno = value; }
            get { return _warehouseno; }
        }

		/// <summary>
		/// 地址
		/// </summary>
        public string address
		{
            set { _address = value; }
            get { return _address; }
		}
        
		/// <summary>
		/// 是否默认
		/// </summary>
        public bool isDefault
		{
            // isDefault is a flag on each object; nothing here ensures that only one warehouse is
            // marked default.
            set { _isdefault = value; }
            get { return _isdefault; }
		}

		/// <summary>
		/// 假删
		/// </summary>
        public bool release
        {
            // Starts false, so a new warehouse is not marked deleted.
            set { _release = value; }
            get { return _release; }
        }
        #endregion Model



    }
}
