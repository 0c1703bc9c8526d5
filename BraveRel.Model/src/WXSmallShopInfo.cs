/*
 * Holds one store record as a serializable object: identity and ownership Guids, name, address,
 * coordinates, contact details, logo and attachment images, agency and settlement figures, a login
 * account and time stamps. Values are only stored; apart from IdStr and ComPanyIdStr, which render
 * the two long ids as text on each read, no member computes anything from another. Some strings
 * start empty and the rest null, and the attachment list starts empty, so a fresh instance shows
 * different defaults per field. Because the class is marked [Serializable], its private fields are
 * what runtime serialization writes and reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace BraveRel.Model
{
    /// <summary>
    /// 门店表
    /// </summary>
    [Serializable]
    public class WXSmallShopInfo
    {
        /// <summary>
        /// 门店Id
        /// </summary>
        private long _id;
        /// <summary>
        /// A 64-bit key that is 0 on a new instance; IdStr renders it as text.
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string IdStr
        {
            // Builds the text on every read, so it follows later changes to Id; Id
            // 9007199254740993 gives "9007199254740993", every digit of which a JSON reader that
            // parses numbers as doubles would not keep from the numeric Id.
            get { return Id.ToString(); }
        }
        /// <summary>
        /// 服务商ID
        /// </summary>
        private Guid _manufacturersid;
        /// <summary>
        /// ManufacturersId and CustomerId default to Guid.Empty until assigned.
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// 商家客户ID
        /// </summary>
        private Guid _customerid;
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        /// <summary>
        /// 门店名称
        /// </summary>
        private string _shopname;
        public string ShopName
        {
            get { return _shopname; }
            set { _shopname = value; }
        }
        /// <summary>
        /// 门店地址
        /// </summary>
        private string _shopaddress;
        public string ShopAddress
        {
            get { return _shopaddress; }
            set { _shopaddress = value; }
        }
        /// <summary>
        /// 经度
        /// </summary>
        private string _longitude;
        /// <summary>
        /// Longitude and Latitude are strings, so any distance work must parse them first; Distance
        /// below is a separate double that nothing in this class derives from them.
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
        /// 营业时间
        /// </summary>
        private string _businesshours;
        /// <summary>
        /// A string, not a time range, so checking whether the store is open needs parsing by the
        /// caller.
        /// </summary>
        public string BusinessHours
        {
            get { return _businesshours; }
            set { _businesshours = value; }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        private string _phone;
        /// <summary>
        /// Phone, Linkman, Other and Description are free text with no format check.
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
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
        /// 其它
        /// </summary>
        private string _other;
        public string Other
        {
            get { return _other; }
            set { _other = value; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        private int _sortnumber;
        /// <summary>
        /// Starts at 0; the class keeps no ordering rule of its own.
        /// </summary>
        public int SortNumber
        {
            get { return _sortnumber; }
            set { _sortnumber = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// CreateTime and the later UpdateTime default to DateTime.MinValue until set.
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        /// <summary>
        /// 公司id
        /// </summary>
        private long _comPanyId;
        /// <summary>
        /// A 64-bit company key, separate from the Guid ManufacturersId and ParentId.
        /// </summary>
        public long ComPanyId
        {
            get { return _comPanyId; }
            set { _comPanyId = value; }
        }
        /// <summary>
        /// 公司id/父级id
        /// </summary>
        public string ComPanyIdStr
        {
            // Same text rendering as IdStr, applied to ComPanyId: 42 gives "42".
            get { return ComPanyId.ToString(); }
        }
        /// <summary>
        /// 图片名称
        /// </summary>
        private string _logoImgName = String.Empty;
        /// <summary>
        /// Starts as an empty string, while AppLogoImg and DefaultShopImg below start null.
        /// </summary>
        public string LogoImgName
        {
            get { return _logoImgName; }
            set { _logoImgName = value; }
        }

        /// <summary>
        /// 店铺的图片
        /// </summary>
        private List<WXSmallAttachment> _wxSmallAttachMent = new List<WXSmallAttachment>();
        /// <summary>
        /// Created empty so images can be added to a fresh instance; assigning null through the
        /// setter makes later reads return null.
        /// </summary>
        public List<WXSmallAttachment> WxSmallAttachMent
        {
            get { return _wxSmallAttachMent; }
            set { _wxSmallAttachMent = value; }
        }
        /// <summary>
        /// 门店默认logo名
        /// </summary>
        public string AppLogoImg { get; set; }
        /// <summary>
        /// 距离
        /// </summary>
        public double Distance { get; set; }
        /// <summary>
        /// 系统用户ID
        /// </summary>
        public Guid SystemUserId { get; set; }
        /// <summary>
        /// 角色用户类型
        /// </summary>
        public string UserRoleStr { get; set; }
        /// <summary>
        /// 已结算金额
        /// </summary>
        public decimal DisSettledAmount { get; set; }
        /// <summary>
        /// 待结算金额
        /// </summary>
        public decimal DisWaitSettleAmount { get; set; }
        /// <summary>
        /// 活动数量
        /// </summary>
        public int ActivityCount { get; set; }
        /// <summary>
        ///区分 门店 代理
        ///所属区域 标签/亲友
        /// </summary>
        public string ShopFlag { get; set; }
        /// <summary>
        /// 默认门店图片
        /// </summary>
        public string DefaultShopImg { get; set; }
        /// <summary>
        /// 父级ID
        /// </summary>
        public Guid ParentId { get; set; }
        /// <summary>
        /// 代理商姓名
        /// </summary>
        private string _AgencyName;
        /// <summary>
        /// AgencyName, AgencyLevelNum and AgencyLevelNumName are stored independently; nothing
        /// keeps the level name text in step with the number.
        /// </summary>
        public string AgencyName
        {
            get { return _AgencyName; }
            set { _AgencyName = value; }
        }
        /// <summary>
        /// 代理商级数
        /// </summary>
        public int AgencyLevelNum { get; set; }
        /// <summary>
        /// 代理商级数
        /// </summary>
        public string AgencyLevelNumName { get; set; }
        /// <summary>
        /// 小程序太阳码链接
        /// </summary>
        public string SmallQRCodeUrl { get; set; }
        /// <summary>
        /// 小程序太阳码名称
        /// </summary>
        public string SmallQRCodeName { get; set; }

        /// <summary>
        /// 账户
        /// </summary>
        private string _Account = string.Empty;
        /// <summary>
        /// Account and Password both start as empty strings, not null.
        /// </summary>
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }

        /// <summary>
        /// 初始密码
        /// </summary>
        private string _Password = string.Empty;
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 归属地区的标题
        /// </summary>
        public String AttributionAreaName { get; set; }
    }
}
