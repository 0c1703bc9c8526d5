/*
 * Carries one app-shell update configuration for a manufacturer: display data, separate update
 * flags for the two platforms, package and download URLs, per-platform version strings, and
 * enable, verify and forced-update switches. Every property is a plain get/set over a private
 * field, except IsShowPay, which is an auto-property, and none of them validates or normalises
 * input. The type is partial and Serializable, so it can be extended in another declaration and
 * its field state copied by field-based serializers.
 */
using System;


namespace BraveRel.Model
{
	/// <summary>
	/// AIO壳子升级配置实体类
	/// </summary>
	[Serializable]
	public partial class AIOAppUpdateConfig
	{
		/// <summary>
		/// The Guid fields start as Guid.Empty, and nothing in this class assigns an id, so a
		/// record that was never filled in carries Guid.Empty for both Id and ManufacturesId.
		/// </summary>
		private Guid _id;
		private Guid _manufacturesid;
		private string _htmlname;
		private string _appname;
		private string _applogo;
		private string _version;
		/// <summary>
		/// Both update flags default to false, so a freshly constructed instance asks for no update
		/// on either platform until they are set.
		/// </summary>
		private bool _updateaniord;
		private bool _updateios;
		private string _aniordurl;
		private string _wgturl;
		private string _packagename;
		private string _downaniordurl;
		private string _downiosurl;
		/// <summary>
		/// The platform versions are free text kept alongside Version, and no comparison happens
		/// here: "1.10" and "1.9" are only strings to this class.
		/// </summary>
		private string _versionaniord;
		private string _versionios;
		/// <summary>
		/// EnableState, IsVerify and IsForcedUpdate also default to false, so an unset config is
		/// disabled, unverified and not forced.
		/// </summary>
		private bool _enablestate;
		private bool _isverify;
		private string _remark;
		private bool _isforcedupdate;
		private string _htmlurl;

		/// <summary>
		/// 编号
		/// </summary>
		public Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// 制造商编号
		/// </summary>
		public Guid ManufacturesId
		{
			get { return _manufacturesid; }
			set { _manufacturesid = value; }
		}
		/// <summary>
		/// 页面名称
		/// </summary>
		public string HtmlName
		{
			get { return _htmlname; }
			set { _htmlname = value; }
		}
		/// <summary>
		/// 应用名称
		/// </summary>
		public string AppName
		{
			get { return _appname; }
			set { _appname = value; }
		}
		/// <summary>
		/// 应用标识
		/// </summary>
		public string AppLogo
		{
			get { return _applogo; }
			set { _applogo = value; }
		}
		/// <summary>
		/// 版本标识
		/// </summary>
		public string Version
		{
			get { return _version; }
			set { _version = value; }
		}
		/// <summary>
		/// 是否升级安卓
		/// </summary>
		public bool UpdateAniord
		{
			get { return _updateaniord; }
			set { _updateaniord = value; }
		}
		/// <summary>
		/// 是否升级IOS
		/// </summary>
		public bool Updateios
		{
			get { return _updateios; }
			set { _updateios = value; }
		}
		/// <summary>
		/// 安卓包地址
		/// </summary>
		public string AniordUrl
		{
			get { return _aniordurl; }
			set { _aniordurl = value; }
		}
		/// <summary>
		/// IOS包地址
		/// </summary>
		public string WGTUrl
		{
			get { return _wgturl; }
			set { _wgturl = value; }
		}
		/// <summary>
		/// 安卓包包名
		/// </summary>
		public string PackageName
		{
			get { return _packagename; }
			set { _packagename = value; }
		}
		/// <summary>
		/// 安卓下载地址
		/// </summary>
		public string DownAniordUrl
		{
			get { return _downaniordurl; }
			set { _downaniordurl = value; }
		}
		/// <summary>
		/// IOS下载地址
		/// </summary>
		public string DownIOSUrl
		{
			get { return _downiosurl; }
			set { _downiosurl = value; }
		}
		/// <summary>
		/// 安卓版本号
		/// </summary>
		public string VersionAniord
		{
			get { return _versionaniord; }
			set { _versionaniord = value; }
		}
		/// <summary>
		/// IOS版本号
		/// </summary>
		public string VersionIOS
		{
			get { return _versionios; }
			set { _versionios = value; }
		}
		/// <summary>
		/// 是否启用
		/// </summary>
		public bool EnableState
		{
			get { return _enablestate; }
			set { _enablestate = value; }
		}
		/// <summary>
		/// 是否验签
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
		/// 是否强制升级
		/// </summary>
		public bool IsForcedUpdate
		{
			get { return _isforcedupdate; }
			set { _isforcedupdate = value; }
		}

        /// <summary>
		/// 是否显示支付
		/// </summary>
		public bool IsShowPay { get; set; }

        /// <summary>
        /// 页面地址
        /// </summary>
        public string HtmlUrl
        {
            get { return _htmlurl; }
            set { _htmlurl = value; }
        }
    }
}
