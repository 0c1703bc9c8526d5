/*
 * Records one visitor login: the manufacturer and customer Guids, the account used, when the login
 * happened and where it came from, the bound shopping guide's id, and the customer's role at
 * login. The long ids have string companions, IdStr and BindDisMemeberIdStr, computed on read;
 * every other property wraps one private field.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 访客登录记录。
    /// </summary>
    [Serializable]
    public class VisitorLoginRecord
    {
        /// <summary>
        /// BindDisMemeberId and LoginSource both start at 0, so an unset record reads as a login
        /// with guide id 0 and source code 0.
        /// </summary>
        public VisitorLoginRecord()
        { }

        #region Model

        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private string _account;
        private string _remark;
        private int _loginsource;
        private DateTime _logintime;
        private long _binddismemeberid;
        private int _customerrole;

        /// <summary>
        /// 访客登录id。
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// 访客登录idStr。
        /// </summary>
        public string IdStr
        {
            // Computed from Id with no backing field, so it is not among the fields [Serializable]
            // stores and always reflects Id.
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 厂商ID。
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }

        /// <summary>
        /// 客户id。
        /// </summary>
        public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }

        /// <summary>
        /// 账号。
        /// </summary>
        public string Account
        {
            set { _account = value; }
            get { return _account; }
        }

        /// <summary>
        /// 备注。
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }

        /// <summary>
        /// 访客登录出处（0：顾客登录后台，1：顾客登录后台且绑定导购）。
        /// </summary>
        public int LoginSource
        {
            set { _loginsource = value; }
            get { return _loginsource; }
        }

        /// <summary>
        /// 访客登录时间。
        /// </summary>
        public DateTime LoginTime
        {
            set { _logintime = value; }
            get { return _logintime; }
        }

        /// <summary>
        /// 绑定导购员id。
        /// </summary>
        public long BindDisMemeberId
        {
            set { _binddismemeberid = value; }
            get { return _binddismemeberid; }
        }

        /// <summary>
        /// 绑定导购员idStr。
        /// </summary>
        public string BindDisMemeberIdStr
        {
            // Yields "0", not an empty string, when no guide id has been set.
            get { return BindDisMemeberId.ToString(); }
        }

        /// <summary>
        /// 客户登录时的角色（0:工厂 1:销售商 2:门店 3:二批  30: 服务商 60:渠道 700:供应商 800:二级供应商）。
        /// </summary>
        public int CustomerRole
        {
            // The role codes are sparse, so a check such as CustomerRole < 4 would leave out codes
            // 30, 60, 700 and 800; the setter stores any int.
            set { _customerrole = value; }
            get { return _customerrole; }
        }

        #endregion Model
    }
}
