/*
 * Serializable WeChat authorization binding that ties an OpenId/UnionId pair to a merchant and to
 * either a customer or a staff member. It also holds a Type code, follow status, public account
 * number, nickname, mobile number, photo and supplier. All members are direct field wrappers
 * except IsWXConcernStr, which is computed. Nothing here checks that the Guid matching Type is
 * filled, so unused ids stay Guid.Empty.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// AuthorizedInfo:微信授权
    /// </summary>
    [Serializable]
    public class AuthorizedInfo
    {
        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private Guid _staffid;
        private int _type;
        private string _openid;
        private string _unionid;
        /// <summary>
        /// Follow status is stored as a long, although the comment on IsWXConcern gives only 0 and
        /// 1. Any other value is accepted.
        /// </summary>
        private long _iswxconcern;
        private string _wxpubnum;
        private string _nickname;
        private string _mobile;
        private DateTime _createtime;

        private string _photo; //用小图片地址
        private Guid _supplierid;

        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 所属供应商
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// Customer：客户
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        /// <summary>
        /// Staff：员工
        /// </summary>
        public Guid StaffId
        {
            get { return _staffid; }
            set { _staffid = value; }
        }



        /// <summary>
        /// 1:个人客户 2：企业客户  3：员工 4：商家 5：公众平台的商家 
        /// </summary>
        public int Type
        {
            // Type values 1 to 5 are listed in the comment above, but the setter does not reject
            // other values. The class does not choose between CustomerId and StaffId based on
            // Type.
            set { _type = value; }
            get { return _type; }
        }

        /// <summary> 
        /// openid
        /// </summary>
        public string OpenId
        {
            // OpenId and UnionId are kept as raw strings and stay null when not supplied. No
            // format is checked.
            set { _openid = value; }
            get { return _openid; }
        }
        /// <summary>
        /// UnionID	微信用户统一ID
        /// </summary>
        public string UnionId
        {
            set { _unionid = value; }
            get { return _unionid; }
        }

        /// <summary>
        /// 是否微信关注  0未关注 1关注   
        /// </summary>
        public long IsWXConcern
        {
            get { return _iswxconcern; }
            set { _iswxconcern = value; }
        }
        /// <summary>
        /// 获取IsWXConcern编号字符串 
        /// </summary>
        public string IsWXConcernStr
        {
            // Built from IsWXConcern on every read and has no setter. For example, 1 reads as "1".
            get { return IsWXConcern.ToString(); }
        }

        /// <summary>
        /// 微信公众平台编号 
        /// </summary>
        public string WXPubNum
        {
            get { return _wxpubnum; }
            set { _wxpubnum = value; }
        }

        /// <summary>
        /// 昵称
        /// </summary>
        public string NickName
        {
            set { _nickname = value; }
            get { return _nickname; }
        }


        /// <summary>
        /// 手机号
        /// </summary>  
        public string Mobile
        {
            // The mobile number is a plain string with no format check.
            set { _mobile = value; }
            get { return _mobile; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }

        /// <summary>
        /// 图片
        /// </summary>
        public string Photo
        {
            get { return _photo; }
            set { _photo = value; }
        }
        /// <summary>
        /// 供应商id
        /// </summary>
        public Guid SupplierId
        {
            // SupplierId is held apart from ManufacturersId, and nothing here keeps the two equal.
            get { return _supplierid; }
            set { _supplierid = value; }
        }
    }
}
