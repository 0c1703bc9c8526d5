/*
 * Holds the header of one stock count bill. It has a bill id, number, date, name, type and status
 * codes, room, remark, InventoryMan and CreateMan strings, creation time and release flag, plus a
 * RoomName carried alongside. Its keys are Guids only, so it has no text-form Id property, and it
 * checks no value.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class SupplierStockInventory
    {
        #region Model
        private Guid _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private Guid _billid;
        private string _billno;
        private DateTime _billdate;
        private string _billname;
        private int _billtypeid;
        private int _billstatusid;
        private Guid _roomid;
        private string _remark;
        private string _inventoryman;
        private string _createman;
        private DateTime _createtime;
        private bool _release;
        public Guid Id { get { return _id; } set { _id = value; } }
        public Guid ManufacturersId { get { return _manufacturersid; } set { _manufacturersid = value; } }
        public Guid CustomerId { get { return _customerid; } set { _customerid = value; } }
        /// <summary>
        /// BillId is stored apart from Id; the class does not require the two to be equal or
        /// different.
        /// </summary>
        public Guid BillId { get { return _billid; } set { _billid = value; } }
        public string BillNo { get { return _billno; } set { _billno = value; } }
        public DateTime BillDate { get { return _billdate; } set { _billdate = value; } }
        public string BillName { get { return _billname; } set { _billname = value; } }
        public int BillTypeId { get { return _billtypeid; } set { _billtypeid = value; } }
        public int BillStatusId { get { return _billstatusid; } set { _billstatusid = value; } }
        public Guid RoomId { get { return _roomid; } set { _roomid = value; } }
        public string Remark { get { return _remark; } set { _remark = value; } }
        public string InventoryMan { get { return _inventoryman; } set { _inventoryman = value; } }
        public string CreateMan { get { return _createman; } set { _createman = value; } }
        public DateTime CreateTime { get { return _createtime; } set { _createtime = value; } }
        public bool Release { get { return _release; } set { _release = value; } }
        #endregion Model

        #region 自定义
        /// <summary>
        /// Not backed by a Model field; it is null until set from outside.
        /// </summary>
        public string RoomName { get; set; }
        #endregion
    }
}
