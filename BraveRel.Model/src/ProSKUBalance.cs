/*
 * Holds a manufacturer and dealer's balance of product SKU slots, plus two permission flags for
 * self-purchase and product upload. TotalQty counts every slot obtained and SurplusQty the slots
 * left, both as whole-number ints, unlike the decimal traffic in LiveFlowBalance. Nothing in the
 * class keeps SurplusQty between 0 and TotalQty, so a caller that changes one keeps the other in
 * line.
 */
using System;


namespace BraveRel.Model
{
    /// <summary>
    ///
    /// 商品SKUID使用余额表
    ///
    /// </summary>
    [Serializable]
    public class ProSKUBalance
    {
        /// <summary>
        /// Guid key; Guid.Empty until assigned.
        /// </summary>
        private Guid _id;

        /// <summary>
        /// 厂家ID
        /// </summary>
        private Guid _manufacturersid;

        /// <summary>
        /// 经销商ID
        /// </summary>
        private Guid _customerid;

        /// <summary>
        /// 发票记录ID
        /// </summary>
        private Guid _invoicerecordid;

        /// <summary>
        /// 累计获取SKU
        /// </summary>
        private int _totalqty;

        /// <summary>
        /// SKU数余额
        /// </summary>
        private int _surplusqty;

        /// <summary>
        /// 添加人
        /// </summary>
        private string _creater;

        /// <summary>
        /// 添加时间
        /// </summary>
        private DateTime _createddate;

        /// <summary>
        /// 修改人
        /// </summary>
        private string _modifier;

        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime _modifierdate;

        /// <summary>
        /// 是否启用
        /// </summary>
        private bool _release;

        /// <summary>
        /// 是否允许商品自主购买
        /// </summary>
        private bool _isallowselfpurchase;

        /// <summary>
        /// 是否允许上传商品
        /// </summary>
        private bool _isallowuploadpro;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        public Guid InvoiceRecordId
        {
            get { return _invoicerecordid; }
            set { _invoicerecordid = value; }
        }
        public int TotalQty
        {
            get { return _totalqty; }
            set { _totalqty = value; }
        }
        /// <summary>
        /// A plain int. Subtracting past zero stores a negative value without error, and in the
        /// default unchecked context, adding beyond int.MaxValue wraps to a negative number.
        /// </summary>
        public int SurplusQty
        {
            get { return _surplusqty; }
            set { _surplusqty = value; }
        }
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        public DateTime CreatedDate
        {
            get { return _createddate; }
            set { _createddate = value; }
        }
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; }
        }
        public DateTime ModifierDate
        {
            get { return _modifierdate; }
            set { _modifierdate = value; }
        }
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
        /// <summary>
        /// Both permission flags default to false, so a new balance created without setting them
        /// allows neither self-purchase nor upload.
        /// </summary>
        public bool IsAllowSelfPurchase
        {
            get { return _isallowselfpurchase; }
            set { _isallowselfpurchase = value; }
        }
        public bool IsAllowUploadPro
        {
            get { return _isallowuploadpro; }
            set { _isallowuploadpro = value; }
        }
    }
}
