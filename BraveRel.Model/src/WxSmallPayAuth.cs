/*
 * Holds one authorization granted to a dealer under a manufacturer for transaction services: the
 * dealer and staff member, the dealer's level, shop, customer and contact details, whether
 * sub-levels are covered, the authorization and pay-channel states, a first-time flag, and the
 * authorization period with its creation time. Each property is a direct get/set over a private
 * field, so no rule ties State to AuthBeginTime, AuthEndTime or PayChannelState.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 交易服务商授权表
    /// </summary>
    [Serializable]
    public class WxSmallPayAuth
    {
        #region Constructor
        /// <summary>
        /// All fields start at their type defaults. State 0 and PayChannelState 0 are the first
        /// code in each listed set, so an unset record reads as those codes.
        /// </summary>
        public WxSmallPayAuth()
        { }
        #endregion

        #region Private Members

        /// <summary>
        /// The key property is spelled ID, not Id as in the other models here that have an id, so
        /// reflection or mapping code that matches names exactly sees a different name.
        /// </summary>
        private Guid _id;
        private Guid _manufacturersid;
        private Guid _parentid;
        private Guid _staffid;
        private int _levelnum;
        private string _shopname;
        private string _customername;
        private string _linkmanname;
        private string _linkmanphone;
        private bool _ismultilevel;
        private int _state;
        private int _paychannelstate;
        private bool _isfirstauth;
        private DateTime _authbegintime;
        private DateTime _authendtime;
        private DateTime _createtime;

        #endregion Private Members
        #region Public Members

        /// <summary>
        /// 授权表ID
        /// </summary>
        public Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 厂商ID
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 经销商ID
        /// </summary>
        public Guid ParentId
        {
            get { return _parentid; }
            set { _parentid = value; }
        }

        /// <summary>
        /// 员工ID
        /// </summary>
        public Guid StaffId
        {
            get { return _staffid; }
            set { _staffid = value; }
        }

        /// <summary>
        /// 经销商等级
        /// </summary>
        public int LevelNum
        {
            get { return _levelnum; }
            set { _levelnum = value; }
        }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string ShopName
        {
            get { return _shopname; }
            set { _shopname = value; }
        }

        /// <summary>
        /// 顾客名称
        /// </summary>
        public string CustomerName
        {
            get { return _customername; }
            set { _customername = value; }
        }

        /// <summary>
        /// 联系人姓名
        /// </summary>
        public string LinkmanName
        {
            get { return _linkmanname; }
            set { _linkmanname = value; }
        }

        /// <summary>
        /// 联系人手机
        /// </summary>
        public string LinkmanPhone
        {
            get { return _linkmanphone; }
            set { _linkmanphone = value; }
        }

        /// <summary>
        /// 是否授权多级经销商（true：多级，false：一级）
        /// </summary>
        public bool IsMultiLevel
        {
            // Stored as a flag only; the class holds no list of the levels it covers.
            get { return _ismultilevel; }
            set { _ismultilevel = value; }
        }

        /// <summary>
        /// 授权状态（0：未授权，1：已授权，2：已终止，3：已过期，4：生效中，5：待支付）
        /// </summary>
        public int State
        {
            // State is independent of the period fields; for example, a State of 4 with an
            // AuthEndTime already past is stored as given, and the class does not update State
            // from AuthEndTime.
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// 支付通道状态（0：不正常，1：正常）
        /// </summary>
        public int PayChannelState
        {
            get { return _paychannelstate; }
            set { _paychannelstate = value; }
        }

        /// <summary>
        /// 是否是首次授权
        /// </summary>
        public bool IsFirstAuth
        {
            get { return _isfirstauth; }
            set { _isfirstauth = value; }
        }

        /// <summary>
        /// 授权起始时间
        /// </summary>
        public DateTime AuthBeginTime
        {
            // Both period times default to DateTime.MinValue, so an unset AuthEndTime compares
            // earlier than any real time.
            get { return _authbegintime; }
            set { _authbegintime = value; }
        }

        /// <summary>
        /// 授权终止时间
        /// </summary>
        public DateTime AuthEndTime
        {
            get { return _authendtime; }
            set { _authendtime = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        #endregion Public Members
    }
}
