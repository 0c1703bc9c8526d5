/*
 * Stores one bank account belonging to a company: holder name, bank name and account number, with
 * a sort order, a creation time and three independent flags. IsDefault, IsBan and Release are
 * plain booleans. Nothing in the class makes IsDefault unique among a company's accounts, and
 * nothing stops a banned account from also being marked default. IdStr is the only derived member.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// BankAccountData：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class BankAccountData
    {
        public BankAccountData()
        { }
        #region Model
        private long _id;
        private Guid _manufacturersid;
        private string _name;
        private string _bankname;
        private string _bankaccount;
        private int _orderindex;
        private bool _isdefault;
        private bool _isban;
        private bool _release;
        private DateTime _createtime;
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
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        /// <summary>
        /// 账户名称
        /// </summary>
        [Required(ErrorMessage = "账户名称不能为空")]
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// 银行名称
        /// </summary>
        [Required(ErrorMessage = "银行名称不能为空")]
        public string BankName
        {
            set { _bankname = value; }
            get { return _bankname; }
        }
        /// <summary>
        /// 银行帐号
        /// </summary>
        [Required(ErrorMessage = "银行帐号不能为空")]
        public string BankAccount
        {
            // Kept as a string, so leading zeros and long account numbers stay as entered.
            // Required applies here and to Name and BankName, but only under DataAnnotations
            // validation.
            set { _bankaccount = value; }
            get { return _bankaccount; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex
        {
            set { _orderindex = value; }
            get { return _orderindex; }
        }
        /// <summary>
        /// 设为支付账户
        /// </summary>
        public bool IsDefault
        {
            set { _isdefault = value; }
            get { return _isdefault; }
        }
        /// <summary>
        /// False by default and stored independently of Release, so the two flags can disagree.
        /// </summary>
        public bool IsBan
        {
            set { _isban = value; }
            get { return _isban; }
        }
        /// <summary>
        /// 是否可用
        /// </summary>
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
            // Defaults to DateTime.MinValue until assigned; the constructor does not stamp the
            // current time.
            set { _createtime = value; }
            get { return _createtime; }
        }
        #endregion


    }
}
