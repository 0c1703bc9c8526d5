/*
 * Two flat classes of strings hold electronic waybill data. KdApiEOrder carries the company,
 * customer and billing values for one waybill request, plus the waybill number. KdApiEorderAccount
 * stores the same kind of values as a saved configuration, keyed by an int Id and owned by a
 * ManufacturersId. Nothing in the file copies values between the two classes, so filling an order
 * from an account is left to callers. Every string starts as null, since none of the fields has an
 * initializer.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 快递100-电子面单-信息补全
    /// </summary>
    public class KdApiEOrder
    {
        /// <summary>
        /// 快递公司名称
        /// </summary>
        private string _LogisticsCompanyName;
        /// <summary>
        /// The account class names this value CompanyName, not LogisticsCompanyName, so a mapper
        /// that matches by property name leaves it unset; the same holds for LogisticsCompanyCode
        /// and CompanyCode.
        /// </summary>
        public string LogisticsCompanyName
        {
            get { return this._LogisticsCompanyName; }
            set { this._LogisticsCompanyName = value; }
        }
        /// <summary>
        /// 快递公司编码
        /// </summary>
        private string _LogisticsCompanyCode;
        public string LogisticsCompanyCode
        {
            get { return this._LogisticsCompanyCode; }
            set { this._LogisticsCompanyCode = value; }
        }
        /// <summary>
        /// 客户账号
        /// </summary>
        private string _CustomerName;
        public string CustomerName
        {
            get { return this._CustomerName; }
            set { this._CustomerName = value; }
        }
        /// <summary>
        /// 客户密码
        /// </summary>
        private string _CustomerPwd;
        public string CustomerPwd
        {
            get { return this._CustomerPwd; }
            set { this._CustomerPwd = value; }
        }
        /// <summary>
        /// 月结编码
        /// </summary>
        private string _MonthCode;
        public string MonthCode
        {
            get { return this._MonthCode; }
            set { this._MonthCode = value; }
        }
        /// <summary>
        /// 网点名称
        /// </summary>
        private string _SendSite;
        public string SendSite
        {
            get { return this._SendSite; }
            set { this._SendSite = value; }
        }
        /// <summary>
        /// 面单号
        /// </summary>
        private string _LogisticCode;
        /// <summary>
        /// The waybill number appears only on this class; KdApiEorderAccount has no counterpart, so
        /// it cannot be filled from a saved configuration by name matching.
        /// </summary>
        public string LogisticCode
        {
            get { return this._LogisticCode; }
            set { this._LogisticCode = value; }
        }
        /// <summary>
        /// 快递类型/类别
        /// </summary>
        private string _ExpType;
        /// <summary>
        /// ExpType and PayType are free strings; no set of allowed values is checked here.
        /// </summary>
        public string ExpType
        {
            get { return this._ExpType; }
            set { this._ExpType = value; }
        }
        /// <summary>
        /// 付款方式
        /// </summary>
        private string _PayType;
        public string PayType
        {
            get { return this._PayType; }
            set { this._PayType = value; }
        }
    }
    /// <summary>
    /// 快递100-电子面单配置
    /// </summary>
    public class KdApiEorderAccount
    {
        /// <summary>
        /// Id
        /// </summary>
        private int _Id;
        /// <summary>
        /// Defaults to 0 on a new instance; the class neither assigns nor checks it.
        /// </summary>
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// 服务商和代理商Id
        /// </summary>
        private Guid _ManufacturersId;
        /// <summary>
        /// Defaults to Guid.Empty until set; nothing here requires it to be filled before use.
        /// </summary>
        public Guid ManufacturersId
        {
            get { return this._ManufacturersId; }
            set { this._ManufacturersId = value; }
        }
        /// <summary>
        /// 账户
        /// </summary>
        private string _Account;
        /// <summary>
        /// Account and Name sit beside the courier fields and have no counterpart on KdApiEOrder.
        /// </summary>
        public string Account
        {
            get { return this._Account; }
            set { this._Account = value; }
        }
        /// <summary>
        /// 微信昵称
        /// </summary>
        private string _Namee;
        public string Name
        {
            get { return this._Namee; }
            set { this._Namee = value; }
        }
        /// <summary>
        /// 快递公司名称
        /// </summary>
        private string _CompanyName;
        public string CompanyName
        {
            get { return this._CompanyName; }
            set { this._CompanyName = value; }
        }
        /// <summary>
        /// 快递公司编码
        /// </summary>
        private string _CompanyCode;
        public string CompanyCode
        {
            get { return this._CompanyCode; }
            set { this._CompanyCode = value; }
        }
        /// <summary>
        /// 客户账号
        /// </summary>
        private string _CustomerName;
        /// <summary>
        /// CustomerName, CustomerPwd, MonthCode, SendSite, ExpType and PayType share names and
        /// types with KdApiEOrder, so these six carry over when properties are matched by name.
        /// </summary>
        public string CustomerName
        {
            get { return this._CustomerName; }
            set { this._CustomerName = value; }
        }
        /// <summary>
        /// 客户密码
        /// </summary>
        private string _CustomerPwd;
        public string CustomerPwd
        {
            get { return this._CustomerPwd; }
            set { this._CustomerPwd = value; }
        }
        /// <summary>
        /// 月结编码
        /// </summary>
        private string _MonthCode;
        public string MonthCode
        {
            get { return this._MonthCode; }
            set { this._MonthCode = value; }
        }
        /// <summary>
        /// 网点名字
        /// </summary>
        private string _SendSite;
        public string SendSite
        {
            get { return this._SendSite; }
            set { this._SendSite = value; }
        }
        /// <summary>
        /// 快递类型/类别
        /// </summary>
        private string _ExpType;
        public string ExpType
        {
            get { return this._ExpType; }
            set { this._ExpType = value; }
        }
        /// <summary>
        /// 付款方式
        /// </summary>
        private string _PayType;
        public string PayType
        {
            get { return this._PayType; }
            set { this._PayType = value; }
        }
    }
}
