/*
 * Holds one company's profile as a plain property bag: identity, address codes and their display
 * text, contact numbers, invoice details, branding and login-page images, SEO text and a list of
 * main contacts. Each property only reads or writes its own field, and IdStr is the one value
 * derived from another. Fields start at their type defaults, so most strings and LinkManData are
 * null, Release is false and CreateTime is DateTime.MinValue, while ServerPhone starts as an empty
 * string. The length rule on ShortName is a validation attribute, so it applies only when a
 * validator checks the object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// Runtime serializers that honour [Serializable] copy every field, including the hidden
    /// backing fields of the auto-properties, and a nested LinkmanData list can only be serialized
    /// this way if that type is serializable too.
    /// </summary>
    [Serializable]
    public class CompanyData
    {
        #region 属性
        //------------------------Begin Ext
        public string PcLogoImgUrl { get; set; }
        public string AppLogoImgUrl { get; set; }

        public string APPQRCodeUrl { get; set; }
        public string WXQRCodeUrl { get; set; }

        public string ShopUrl { get; set; }

        //------------------------End Ext

        /// <summary>
        /// 主键Id
        /// </summary>
        private long _id;
        /// <summary>
        /// A 64-bit key that stays 0 until assigned; this class does not treat 0 as invalid.
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Recomputed from Id on every read and read-only, so it always matches Id. As text it
        /// keeps every digit: 9007199254740993 comes out as "9007199254740993", whereas a JSON
        /// reader that stores numbers as doubles would turn the raw number into 9007199254740992.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        /// <summary>
        /// 制造商ID
        /// </summary>
        private Guid _manufacturersid;
        /// <summary>
        /// Unset, this is Guid.Empty, and nothing here tells Guid.Empty apart from a real
        /// manufacturer id.
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// 企业名称
        /// </summary>
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 企业性质;0，私营公司,1，三资企业,2，股份制企业,3，国有企业,4，集体企业
        /// </summary>
        private string _industrytype;
        /// <summary>
        /// Although the codes above are numbers, the field is a string, so a value such as "2" must
        /// be parsed or compared as text. The setter accepts any text, including codes outside the
        /// listed range.
        /// </summary>
        public string IndustryType
        {
            get { return _industrytype; }
            set { _industrytype = value; }
        }
        /// <summary>
        /// 省
        /// </summary>
        private int _province;
        /// <summary>
        /// Province, City and Area hold integer region codes, while ProvinceValue, CityValue and
        /// AreaValue further down hold separate strings. No property fills or checks one from the
        /// other, so the two sets can disagree if only one of them is updated.
        /// </summary>
        public int Province
        {
            get { return _province; }
            set { _province = value; }
        }
        /// <summary>
        /// 市
        /// </summary>
        private int _city;
        public int City
        {
            get { return _city; }
            set { _city = value; }
        }
        /// <summary>
        /// 区
        /// </summary>
        private int _area;
        public int Area
        {
            get { return _area; }
            set { _area = value; }
        }
        /// <summary>
        /// 详细地址
        /// </summary>
        private string _address;
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }
        /// <summary>
        /// 邮编
        /// </summary>
        private string _zipcode;
        public string Zipcode
        {
            get { return _zipcode; }
            set { _zipcode = value; }
        }
        /// <summary>
        /// 公司电话
        /// </summary>
        private string _companyphone;
        public string CompanyPhone
        {
            get { return _companyphone; }
            set { _companyphone = value; }
        }
        /// <summary>
        /// 传真
        /// </summary>
        private string _fax;
        public string Fax
        {
            get { return _fax; }
            set { _fax = value; }
        }
        /// <summary>
        /// 联系人
        /// </summary>
        private string _linkman;
        public string Linkman
        {
            get { return _linkman; }
            set { _linkman = value; }
        }
        /// <summary>
        /// 联系人电话
        /// </summary>
        private string _linkphone;
        public string Linkphone
        {
            get { return _linkphone; }
            set { _linkphone = value; }
        }
        /// <summary>
        /// 客服电话
        /// </summary>
        private string _serverphone = string.Empty;
        /// <summary>
        /// This is the only string in the class that starts as "" rather than null, so reading it
        /// before any assignment gives an empty string. The setter still accepts null.
        /// </summary>
        public string ServerPhone
        {
            get { return _serverphone; }
            set { _serverphone = value; }
        }
        /// <summary>
        /// 公司网址 
        /// </summary>
        private string _companywebsite;
        public string CompanyWebsite
        {
            get { return _companywebsite; }
            set { _companywebsite = value; }
        }
        /// <summary>
        /// 公司描述
        /// </summary>
        private string _companydescription;
        public string CompanyDescription
        {
            get { return _companydescription; }
            set { _companydescription = value; }
        }
        /// <summary>
        /// 纳税人识别号 （将来会员开发票取这里的）
        /// </summary>
        private string _taxpayercode;
        /// <summary>
        /// TaxpayerCode and InvoiceTitle are stored exactly as given. No length, character or
        /// format check happens here.
        /// </summary>
        public string TaxpayerCode
        {
            get { return _taxpayercode; }
            set { _taxpayercode = value; }
        }
        /// <summary>
        /// 发票抬头 
        /// </summary>
        private string _invoicetitle;
        public string InvoiceTitle
        {
            get { return _invoicetitle; }
            set { _invoicetitle = value; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// Unless it is assigned, this reads as DateTime.MinValue (0001-01-01 00:00:00), not as an
        /// empty value.
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        /// <summary>
        /// QQ号码
        /// </summary>
        private string _qq;
        public string Qq
        {
            get { return _qq; }
            set { _qq = value; }
        }
        /// <summary>
        /// 邮箱
        /// </summary>
        private string _email;
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }
        /// <summary>
        /// 是否发布（同时销售上架 和预定上架）
        /// </summary>
        private bool _release;
        /// <summary>
        /// A single flag that starts as false.
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
        /// <summary>
        /// PC端LOGO
        /// </summary>
        private string _pclogoimg;
        /// <summary>
        /// Image properties such as PcLogoImg, AppLogoImg and LoginLogoImg hold whatever string is
        /// assigned, with no path or URL normalisation. Whether the value is a file name or a full
        /// address is up to the code that sets it.
        /// </summary>
        public string PcLogoImg
        {
            get { return _pclogoimg; }
            set { _pclogoimg = value; }
        }
        /// <summary>
        /// 移动端LOGO
        /// </summary>
        private string _applogoimg;
        public string AppLogoImg
        {
            get { return _applogoimg; }
            set { _applogoimg = value; }
        }
        /// <summary>
        /// 登录窗口LOGO
        /// </summary>
        private string _loginlogoimg;
        public string LoginLogoImg
        {
            get { return _loginlogoimg; }
            set { _loginlogoimg = value; }
        }
        /// <summary>
        /// 企业简称、较短的登录页面显示公司名称
        /// </summary>
        private string _loginname;
        public string LoginName
        {
            get { return _loginname; }
            set { _loginname = value; }
        }
        /// <summary>
        /// 登录窗口背景图
        /// </summary>
        private string _loginbackimg;
        public string LoginBackImg
        {
            get { return _loginbackimg; }
            set { _loginbackimg = value; }
        }
        /// <summary>
        /// 侧边平台展示的图片
        /// </summary>
        private string _focusimg;
        public string FocusImg
        {
            get { return _focusimg; }
            set { _focusimg = value; }
        }
        /// <summary>
        /// 登录窗口背景图，登录页面左边的展示背景图
        /// </summary>
        private string _focusbackimg;
        public string FocusBackImg
        {
            get { return _focusbackimg; }
            set { _focusbackimg = value; }
        }
        /// <summary>
        /// 登录域名(用于域名自动登录)
        /// </summary>
        private string _logindomain;
        /// <summary>
        /// Stored as given, with no trimming or case change. Any comparison against a request host
        /// therefore depends on how the caller compares the two strings.
        /// </summary>
        public string LoginDomain
        {
            get { return _logindomain; }
            set { _logindomain = value; }
        }
        /// <summary>
        /// LOGO链接Url
        /// </summary>
        private string _logourl;
        public string LogoUrl
        {
            get { return _logourl; }
            set { _logourl = value; }
        }
        /// <summary>
        /// 微信二维码
        /// </summary>
        private string _wxqrcode;
        public string WXQRCode
        {
            get { return _wxqrcode; }
            set { _wxqrcode = value; }
        }
        /// <summary>
        /// APP二维码
        /// </summary>
        private string _appqrcode;
        public string APPQRCode
        {
            get { return _appqrcode; }
            set { _appqrcode = value; }
        }
        /// <summary>
        /// 简称
        /// </summary>
        private string _shortName;
        /// <summary>
        /// The rule counts UTF-16 characters. A five-character value such as "ABCDE" passes, and a
        /// six-character value fails with the attached message. A null value passes, because
        /// StringLength does not check null. The setter itself never rejects anything, so an object
        /// built in code can hold a longer name until it is validated.
        /// </summary>
        [StringLength(5, ErrorMessage = "最多只能输入5个字符")]
        public string ShortName
        {
            get { return _shortName; }
            set { _shortName = value; }
        }
        /// <summary>
        /// 经度
        /// </summary>
        private string _longitude;
        /// <summary>
        /// Longitude and Latitude are kept as text and never parsed here. A value such as "116.40"
        /// stays a string, and malformed text is stored just as readily.
        /// </summary>
        public string Longitude
        {
            get { return _longitude; }
            set { _longitude = value; }
        }
        /// <summary>
        /// 纬度
        /// </summary>
        private string _latitude;
        public string Latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }
        /// <summary>
        /// 客服中心微信二维码
        /// </summary>
        private string _cuServiceWxQRCode;
        public string CuServiceWxQRCode
        {
            get { return _cuServiceWxQRCode; }
            set { _cuServiceWxQRCode = value; }
        }
        /// <summary>
        /// 发件人
        /// </summary>
        private string _sender;
        public string Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }
        /// <summary>
        /// 发件人电话
        /// </summary>
        private string _senderphone;
        public string SenderPhone
        {
            get { return _senderphone; }
            set { _senderphone = value; }
        }
        /// <summary>
        /// 资质证书
        /// </summary>
        private string _qualificationsurl;
        public string QualificationsUrl
        {
            get { return _qualificationsurl; }
            set { _qualificationsurl = value; }
        }
        /// <summary>
        /// SEO标题
        /// </summary>
        private string _seotitle;
        public string SEOTitle
        {
            get { return _seotitle; }
            set { _seotitle = value; }
        }
        /// <summary>
        /// SEO关键词
        /// </summary>
        private string _seokeywords;
        public string SEOKeyWords
        {
            get { return _seokeywords; }
            set { _seokeywords = value; }
        }

        /// <summary>
        /// 省
        /// </summary>
        private string provinceValue;
        /// <summary>
        /// These display strings are separate from the integer Province, City and Area codes above,
        /// and nothing here derives one from the other.
        /// </summary>
        public string ProvinceValue
        {
            get { return provinceValue; }

            set { provinceValue = value; }
        }

        /// <summary>
        /// 市
        /// </summary>
        private string cityValue;
        public string CityValue
        {
            get { return cityValue; }
            set { cityValue = value; }
        }

        /// <summary>
        /// 区
        /// </summary>
        private string areaValue;
        public string AreaValue
        {
            get { return areaValue; }

            set { areaValue = value; }
        }

        /// <summary>
        /// 主要的联系人集合
        /// </summary>
        private List<LinkmanData> linkManData;
        /// <summary>
        /// Starts as null rather than an empty list, so callers must check for null before
        /// iterating. The setter stores the list reference it is given, so later changes to that
        /// list show through this property.
        /// </summary>
        public List<LinkmanData> LinkManData
        {
            get { return linkManData; }

            set { linkManData = value; }
        }
        #endregion
    }
}
