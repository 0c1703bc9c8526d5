/*
 * Holds one app-update configuration record as a mutable bag of values. Each property is a plain
 * get/set pair over its own private field, with no validation, defaults or derived values, so
 * whatever a caller assigns is read back unchanged. The values cover the owning company, the
 * display name and logo, per-platform update flags, URLs and version strings, status flags, a
 * certificate expiry time, agreement links and four APush strings. Because the class is marked
 * [Serializable], serializers that honour that attribute capture these private fields, so renaming
 * or retyping a field changes the stored shape even when the property names stay the same.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// App更新配置
    /// </summary>
    [Serializable]
    public class AppUpdateConfig
    {
        /// <summary>
        /// Guid is a value type, so Id and ManufacturesId read as default(Guid) until assigned,
        /// never null; code that needs to know whether an id was set cannot tell from the value
        /// alone.
        /// </summary>
        private Guid _id;
        private Guid _manufacturesid;
        /// <summary>
        /// Every string field starts as null, not String.Empty, so callers should null-check before
        /// trimming, comparing or concatenating. A setter given null simply stores null.
        /// </summary>
        private string _htmlname;
        private string _appname;
        private string _applogo;
        private string _version;
        /// <summary>
        /// Bool fields start false, so a freshly constructed record reports no update for either
        /// platform, and is not enabled, verified, forced or reminded until those flags are set.
        /// </summary>
        private bool _updateaniord;
        private bool _updateios;
        private string _aniordurl;
        private string _wgturl;
        private string _packagename;
        private string _downaniordurl;
        private string _downiosurl;
        private string _versionaniord;
        private string _versionios;
        private bool _enablestate;
        private bool _isverify;
        private string _remark;
        private bool _isforcedupdate;
        private bool _ishiddenscancodeios;
        /// <summary>
        /// DateTime defaults to DateTime.MinValue when never set. The stored value keeps whatever
        /// Kind the caller supplied; no conversion to UTC or local time happens here.
        /// </summary>
        private DateTime _certificateexpirtime;
        private bool _ispublishandroid;
        private bool _isremind;
        private string _privatefileurl;
        private string _useragreementurl;
        private string _apppackage;
        /// <summary>
        /// The four APush values are ordinary strings, stored and returned as given, and
        /// serializing the object carries them along with every other field.
        /// </summary>
        private string _apushappid;
        private string _apushappkey;
        private string _apushappsecret;
        private string _apushmastersecret;

        /// <summary>
        /// Id
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 企业编号
        /// </summary>
        public Guid ManufacturesId
        {
            get { return _manufacturesid; }
            set { _manufacturesid = value; }
        }
        /// <summary>
        /// 代码段
        /// </summary>
        public string HtmlName
        {
            get { return _htmlname; }
            set { _htmlname = value; }
        }
        /// <summary>
        /// 企业名称
        /// </summary>
        public string AppName
        {
            get { return _appname; }
            set { _appname = value; }
        }

        /// <summary>
        /// 企业LOGO
        /// </summary>
        public string AppLogo
        {
            get { return _applogo; }
            set { _applogo = value; }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        public string Version
        {
            // Version and the two per-platform version strings are text, so no numeric comparison
            // is built in. An ordinal string comparison places "1.10" before "1.9", because at the
            // third character '1' sorts before '9'.
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// 是否更新Aniord
        /// </summary>
        public bool UpdateAniord
        {
            // UpdateAniord and Updateios are independent flags; setting one never changes the
            // other or any URL or version field.
            get { return _updateaniord; }
            set { _updateaniord = value; }
        }
        /// <summary>
        /// 是否更新IOS
        /// </summary>
        public bool Updateios
        {
            get { return _updateios; }
            set { _updateios = value; }
        }
        /// <summary>
        /// Aniord地址
        /// </summary>
        public string AniordUrl
        {
            get { return _aniordurl; }
            set { _aniordurl = value; }
        }
        /// <summary>
        /// 文件压缩路径
        /// </summary>
        public string WGTUrl
        {
            get { return _wgturl; }
            set { _wgturl = value; }
        }
        /// <summary>
        /// 包名(Android)
        /// </summary>
        public string PackageName
        {
            get { return _packagename; }
            set { _packagename = value; }
        }
        /// <summary>
        /// 下载文件安装路径
        /// </summary>
        public string DownAniordUrl
        {
            get { return _downaniordurl; }
            set { _downaniordurl = value; }
        }
        /// <summary>
        /// 下载文件安装路径
        /// </summary>
        public string DownIOSUrl
        {
            get { return _downiosurl; }
            set { _downiosurl = value; }
        }

        /// <summary>
        /// Aniord版本
        /// </summary>
        public string VersionAniord
        {
            get { return _versionaniord; }
            set { _versionaniord = value; }
        }
        /// <summary>
        /// IOS版本
        /// </summary>
        public string VersionIOS
        {
            get { return _versionios; }
            set { _versionios = value; }
        }
        /// <summary>
        /// 使用状态
        /// </summary>
        public bool EnableState
        {
            get { return _enablestate; }
            set { _enablestate = value; }
        }
        /// <summary>
        /// 是否认证
        /// </summary>
        public bool IsVerify
        {
            get { return _isverify; }
            set { _isverify = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 是否强制更新
        /// </summary>
        public bool IsForcedUpdate
        {
            // IsForcedUpdate is only a stored flag. Nothing here checks it against the update
            // flags, so it can be true while both UpdateAniord and Updateios are false.
            get { return _isforcedupdate; }
            set { _isforcedupdate = value; }
        }
        /// <summary>
        /// 是否隐藏IOS端扫码按钮
        /// </summary>
        public bool IsHiddenScanCodeIOS
        {
            get { return _ishiddenscancodeios; }
            set { _ishiddenscancodeios = value; }
        }


        /// <summary>
        /// 证书过期时间
        /// </summary>
        public DateTime CertificateExpirTime
        {
            get { return _certificateexpirtime; }
            set { _certificateexpirtime = value; }
        }

        /// <summary>
        /// 是否可以在应用商发布
        /// </summary>
        public bool IsPublishAndroid
        {
            get { return _ispublishandroid; }
            set { _ispublishandroid = value; }
        }
        /// <summary>
        /// 是否需要提示
        /// </summary>
        public bool IsRemind
        {
            get { return _isremind; }
            set { _isremind = value; }
        }

        /// <summary>
        /// 隐私协议
        /// </summary>
        public string PrivatefileUrl
        {
            get { return _privatefileurl; }
            set { _privatefileurl = value; }
        }

        /// <summary>
        /// 用户协议
        /// </summary>
        public string UserAgreementUrl
        {
            get { return _useragreementurl; }
            set { _useragreementurl = value; }
        }

        /// <summary>
        /// 包名
        /// </summary>
        public string AppPackage
        {
            get { return _apppackage; }
            set { _apppackage = value; }
        }


        /// <summary>
        /// APush应用Id
        /// </summary>
        public string APushAppId
        {
            get { return _apushappid; }
            set { _apushappid = value; }
        }

        /// <summary>
        /// APush应用Key
        /// </summary>
        public string APushAppKey
        {
            get { return _apushappkey; }
            set { _apushappkey = value; }
        }

        /// <summary>
        /// APush应用Secret
        /// </summary>
        public string APushAppSecret
        {
            get { return _apushappsecret; }
            set { _apushappsecret = value; }
        }


        /// <summary>
        /// APush应用MasterSecret
        /// </summary>
        public string APushMasterSecret
        {
            get { return _apushmastersecret; }
            set { _apushmastersecret = value; }
        }
    }
}
