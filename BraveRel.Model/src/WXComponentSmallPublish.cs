/*
 * Carries one mini program registration and publishing request made through a third-party platform
 * component. It holds the applying company and its contacts, the owning manufacturer and agent,
 * uploaded images and their media IDs, the mini program's name, description and domains, and the
 * audit and release results. State and Step are plain ints with no values listed here, so their
 * meaning and order come from the code that advances a request. PublishLog and ErrorLog are single
 * strings, so any history in them is built by whoever writes them. Three auto-properties at the
 * end hold an access token, a submission code type defaulting to 0, and a second name that is
 * independent of SmallName.
 */
using System;


namespace BraveRel.Model
{
    /// <summary>
    /// [Serializable] also covers the compiler-generated backing fields of the trailing
    /// auto-properties, so the access token is serialized with the rest of the record.
    /// </summary>
    [Serializable]
    public class WXComponentSmallPublish
    {
        /// <summary>
        /// An int key, unlike the long and Guid keys of the other models here.
        /// </summary>
        private int _id;

        /// <summary>
        /// 厂家ID
        /// </summary>
        private Guid _manufacturersid;

        /// <summary>
        /// 厂家名称
        /// </summary>
        private string _manufacturersname;

        /// <summary>
        /// 代理商ID
        /// </summary>
        private Guid _agentid;

        /// <summary>
        /// 代理商名称
        /// </summary>
        private string _agentname;

        /// <summary>
        /// 公司名称
        /// </summary>
        private string _companyname;

        /// <summary>
        /// 信用代码
        /// </summary>
        private string _creditcode;

        /// <summary>
        /// 对接人姓名
        /// </summary>
        private string _personaname;

        /// <summary>
        /// 法人微信号
        /// </summary>
        private string _legalpersonawechat;

        /// <summary>
        /// 对接人微信号
        /// </summary>
        private string _componentphone;

        /// <summary>
        /// 个人支付微信
        /// </summary>
        private string _personaphone;

        /// <summary>
        /// 小程序名称
        /// </summary>
        private string _smallname;

        /// <summary>
        /// 手机logo
        /// </summary>
        private string _headimg;

        /// <summary>
        /// 营业执照
        /// </summary>
        private string _licenseimg;

        /// <summary>
        /// 提交时间
        /// </summary>
        private DateTime _createtime;

        /// <summary>
        /// 状态
        /// </summary>
        private int _state;

        /// <summary>
        /// 所处步骤
        /// </summary>
        private int _step;

        /// <summary>
        /// 小程序APPId
        /// </summary>
        private string _appid;

        /// <summary>
        /// 微信开发者ID
        /// </summary>
        private string _username;

        /// <summary>
        /// 帐号介绍
        /// </summary>
        private string _description;

        /// <summary>
        /// 发布记录
        /// </summary>
        private string _publishlog;

        /// <summary>
        /// 错误记录
        /// </summary>
        private string _errorlog;

        /// <summary>
        /// 完成已处理备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// 手机logo mediaid
        /// </summary>
        private string _headimgmediaid;

        /// <summary>
        /// 营业执照 mediaid
        /// </summary>
        private string _licenseimgmediaid;

        /// <summary>
        /// 第三方资料 othermediaid
        /// </summary>
        private string _othermediaid;

        /// <summary>
        /// 小程序简介
        /// </summary>
        private string _signature;

        /// <summary>
        /// 小程序域名
        /// </summary>
        private string _domains;

        /// <summary>
        /// 业务域名
        /// </summary>
        private string _webviewdomain;

        /// <summary>
        /// 审核编号
        /// </summary>
        private string _auditid;

        /// <summary>
        /// 审核撤销文字
        /// </summary>
        private string _wording;

        /// <summary>
        /// 成功发布的大版本编号
        /// </summary>
        private string _ver;

        /// <summary>
        /// 成功发布的大版本描述
        /// </summary>
        private string _verdesc;
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        public string ManufacturersName
        {
            get { return _manufacturersname; }
            set { _manufacturersname = value; }
        }
        public Guid AgentId
        {
            get { return _agentid; }
            set { _agentid = value; }
        }
        public string AgentName
        {
            get { return _agentname; }
            set { _agentname = value; }
        }
        public string CompanyName
        {
            get { return _companyname; }
            set { _companyname = value; }
        }
        public string CreditCode
        {
            get { return _creditcode; }
            set { _creditcode = value; }
        }
        public string PersonaName
        {
            get { return _personaname; }
            set { _personaname = value; }
        }
        public string LegalPersonaWechat
        {
            get { return _legalpersonawechat; }
            set { _legalpersonawechat = value; }
        }
        public string ComponentPhone
        {
            get { return _componentphone; }
            set { _componentphone = value; }
        }
        public string PersonaPhone
        {
            get { return _personaphone; }
            set { _personaphone = value; }
        }
        public string SmallName
        {
            get { return _smallname; }
            set { _smallname = value; }
        }
        /// <summary>
        /// The image strings and their MediaId counterparts are set independently; nothing here
        /// keeps a media ID in step with its image.
        /// </summary>
        public string HeadImg
        {
            get { return _headimg; }
            set { _headimg = value; }
        }
        public string LicenseImg
        {
            get { return _licenseimg; }
            set { _licenseimg = value; }
        }
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        /// <summary>
        /// State and Step are separate ints, and any combination can be stored, so allowed
        /// transitions are enforced, if at all, by callers.
        /// </summary>
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
        public int Step
        {
            get { return _step; }
            set { _step = value; }
        }
        public string AppId
        {
            get { return _appid; }
            set { _appid = value; }
        }
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// Each log is one string, and nothing here appends to it or trims it, so its growth
        /// depends on the code that writes it.
        /// </summary>
        public string PublishLog
        {
            get { return _publishlog; }
            set { _publishlog = value; }
        }
        public string ErrorLog
        {
            get { return _errorlog; }
            set { _errorlog = value; }
        }
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public string HeadImgMediaId
        {
            get { return _headimgmediaid; }
            set { _headimgmediaid = value; }
        }
        public string LicenseImgMediaId
        {
            get { return _licenseimgmediaid; }
            set { _licenseimgmediaid = value; }
        }
        public string OtherMediaId
        {
            get { return _othermediaid; }
            set { _othermediaid = value; }
        }
        public string Signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        /// <summary>
        /// Domains and Webviewdomain are each one string with no parsing here. Any multi-domain
        /// format is decided by the code that fills and reads them.
        /// </summary>
        public string Domains
        {
            get { return _domains; }
            set { _domains = value; }
        }
        public string Webviewdomain
        {
            get { return _webviewdomain; }
            set { _webviewdomain = value; }
        }
        /// <summary>
        /// A string, so it holds whatever identifier the audit step returns without numeric
        /// conversion.
        /// </summary>
        public string AuditId
        {
            get { return _auditid; }
            set { _auditid = value; }
        }
        public string Wording
        {
            get { return _wording; }
            set { _wording = value; }
        }
        /// <summary>
        /// One pair of fields for the release, so storing a new release replaces the previous Ver
        /// and VerDesc.
        /// </summary>
        public string Ver
        {
            get { return _ver; }
            set { _ver = value; }
        }
        public string VerDesc
        {
            get { return _verdesc; }
            set { _verdesc = value; }
        }

        /// <summary>
        /// 小程序accesstoken
        /// </summary>
        public string Access_token { get; set; }

        /// <summary>
        /// 提交code类型
        /// </summary>
        public int Code_type { get; set; }

        /// <summary>
        /// 带标记小程序名称
        /// </summary>
        public string SmallName2 { get; set; }


    }
}
