/*
 * Defines five serializable data holders for text-message accounting: a customer's balance, a log
 * row for each send, a package on offer, a recharge record and a message template. Each is a plain
 * mutable set of get/set properties over private fields, with no logic or checks. Until a caller
 * sets them, Guid members hold Guid.Empty, DateTime members DateTime.MinValue, numbers zero, bools
 * false and strings null. All five carry the same ManufacturersId and CustomerId pair, and
 * SMSBalance and SMSRecharge also share InvoiceRecordId. These Guid values are the only link
 * between the types, which hold no references to one another.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 客户账户
    /// </summary>
    [Serializable]
    public class SMSBalance
    {
        /// <summary>
        /// [Serializable] lets serializers that honour the attribute write the private fields
        /// rather than the properties. Renaming a backing field such as _id therefore changes the
        /// serialized shape even when the public property name stays the same, and this holds for
        /// every class in this file.
        /// </summary>
        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        private Guid _customerid;
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        private Guid _invoicerecordid;
        public Guid InvoiceRecordId
        {
            get { return _invoicerecordid; }
            set { _invoicerecordid = value; }
        }
        /// <summary>
        /// TotalQty and SurplusQty are independent ints. Nothing here keeps SurplusQty at or below
        /// TotalQty, stops either from going negative, or updates one when the other changes, so
        /// code that adds or spends messages cannot rely on this class to hold any bound between
        /// them.
        /// </summary>
        private int _totalqty;
        public int TotalQty
        {
            get { return _totalqty; }
            set { _totalqty = value; }
        }
        private int _surplusqty;
        public int SurplusQty
        {
            get { return _surplusqty; }
            set { _surplusqty = value; }
        }
        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        private DateTime _createddate;
        public DateTime CreatedDate
        {
            get { return _createddate; }
            set { _createddate = value; }
        }
        private string _modifier;
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; }
        }
        private DateTime _modifierdate;
        public DateTime ModifierDate
        {
            get { return _modifierdate; }
            set { _modifierdate = value; }
        }
        /// <summary>
        /// Release starts as false on a new instance. The same flag exists on SMSPackage,
        /// SMSRecharge and SMSTemplate but not on SMSLog, and no class here reads it.
        /// </summary>
        private bool _release;
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
    }

    /// <summary>
    /// 发送短信的记录
    /// </summary>
    [Serializable]
    public class SMSLog
    {
        /// <summary>
        /// SMSLog describes one send, keeping the time, the text, Received, Result, a State and a
        /// Times count. Unlike its sibling types it has no creator, modifier or Release members,
        /// and it adds the ActionCode and ActionName strings.
        /// </summary>
        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        private Guid _customerid;
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        private DateTime _sendtime;
        public DateTime SendTime
        {
            get { return _sendtime; }
            set { _sendtime = value; }
        }
        private string _sendcontent;
        public string SendContent
        {
            get { return _sendcontent; }
            set { _sendcontent = value; }
        }
        private string _received;
        public string Received
        {
            get { return _received; }
            set { _received = value; }
        }
        private string _result;
        public string Result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// State and Times are plain ints that start at zero. This class gives their values no
        /// meaning and never changes them itself, so Times grows only if the code writing the log
        /// increments it.
        /// </summary>
        private int _state;
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
        private int _times;
        public int Times
        {
            get { return _times; }
            set { _times = value; }
        }
        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        private string _actioncode;
        public string ActionCode
        {
            get { return _actioncode; }
            set { _actioncode = value; }
        }
        private string _actionname;
        public string ActionName
        {
            get { return _actionname; }
            set { _actionname = value; }
        }


    }

    /// <summary>
    /// 短信套餐
    /// </summary>
    [Serializable]
    public class SMSPackage
    {
        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        private Guid _customerid;
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        private string _packagename;
        public string PackageName
        {
            get { return _packagename; }
            set { _packagename = value; }
        }
        private string _packagecontent;
        public string PackageContent
        {
            get { return _packagecontent; }
            set { _packagecontent = value; }
        }
        /// <summary>
        /// SMSMoney is a decimal, which keeps base-10 fractions exact (0.1 stays 0.1), while SMSQty
        /// is an int count. The class does not tie the price to the count or check that either is
        /// positive.
        /// </summary>
        private decimal _smsmoney;
        public decimal SMSMoney
        {
            get { return _smsmoney; }
            set { _smsmoney = value; }
        }
        private int _smsqty;
        public int SMSQty
        {
            get { return _smsqty; }
            set { _smsqty = value; }
        }
        /// <summary>
        /// SortNumber is stored as given; nothing in this class reads it, and duplicate values
        /// across packages are not detected here.
        /// </summary>
        private int _sortnumber;
        public int SortNumber
        {
            get { return _sortnumber; }
            set { _sortnumber = value; }
        }
        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        private DateTime _createddate;
        public DateTime CreatedDate
        {
            get { return _createddate; }
            set { _createddate = value; }
        }
        private string _modifier;
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; }
        }
        private DateTime _modifierdate;
        public DateTime ModifierDate
        {
            get { return _modifierdate; }
            set { _modifierdate = value; }
        }
        private bool _release;
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
    }

    /// <summary>
    /// 增值服务-短信充值服务记录
    /// </summary>
    [Serializable]
    public class SMSRecharge
    {
        /// <summary>
        /// SMSRecharge records one top-up: an amount, a message count and an order number, plus a
        /// creator and a created date. Unlike SMSBalance and SMSPackage, it has no modifier or
        /// modified-date members.
        /// </summary>
        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        private Guid _customerid;
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        private Guid _invoicerecordid;
        public Guid InvoiceRecordId
        {
            get { return _invoicerecordid; }
            set { _invoicerecordid = value; }
        }
        /// <summary>
        /// SMSOrderNo is free text, not a Guid, and no format, length or uniqueness is enforced
        /// here.
        /// </summary>
        private string _smsorderno;
        public string SMSOrderNo
        {
            get { return _smsorderno; }
            set { _smsorderno = value; }
        }
        private decimal _rechargemoney;
        public decimal RechargeMoney
        {
            get { return _rechargemoney; }
            set { _rechargemoney = value; }
        }
        private int _rechargeqty;
        public int RechargeQty
        {
            get { return _rechargeqty; }
            set { _rechargeqty = value; }
        }
        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        private DateTime _createddate;
        public DateTime CreatedDate
        {
            get { return _createddate; }
            set { _createddate = value; }
        }
        /// <summary>
        /// State and InvoiceState are separate ints that both start at zero, and the class keeps no
        /// rule linking one to the other or to InvoiceRecordId.
        /// </summary>
        private int _state;
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
        private int _invoicestate;
        public int InvoiceState
        {
            get { return _invoicestate; }
            set { _invoicestate = value; }
        }
        private bool _release;
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
    }

    /// <summary>
    /// 短信模板
    /// </summary>
    [Serializable]
    public class SMSTemplate
    {
        /// <summary>
        /// SMSTemplate names its timestamps CreateTime and UpdateTime rather than the CreatedDate
        /// and ModifierDate used by SMSBalance and SMSPackage. Code that copies or maps these types
        /// by property name has to handle it separately.
        /// </summary>
        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// TemplateCode is a string stored beside the Guid Id, and neither is checked for
        /// uniqueness here.
        /// </summary>
        private string _templatecode;
        public string TemplateCode
        {
            get { return _templatecode; }
            set { _templatecode = value; }
        }
        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        private Guid _customerid;
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _titletype;
        public string TitleType
        {
            get { return _titletype; }
            set { _titletype = value; }
        }
        /// <summary>
        /// MsgContent is kept exactly as set; this class does no substitution, trimming or length
        /// check on it.
        /// </summary>
        private string _msgcontent;
        public string MsgContent
        {
            get { return _msgcontent; }
            set { _msgcontent = value; }
        }
        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        private DateTime _createtime;
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        private string _modifier;
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; }
        }
        private DateTime _updatetime;
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }
        private bool _release;
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }

}
