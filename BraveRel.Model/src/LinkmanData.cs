/*
 * Describes one contact person of a company: person and company ids with text twins, a name,
 * phone, email and chat handles, sort order, release and online flags, and a staff link.
 * Validation attributes make Name and Phone mandatory, fix Phone at eleven characters and
 * constrain the shape of Email; the other members are unchecked.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    [Serializable]
    public class LinkmanData
    {
        private string _staffName;
        public string StaffName
        {
            get { return _staffName; }
            set { _staffName = value; }
        }

        private int _wdcount;
        public int wdcount
        {
            get { return _wdcount; }
            set { _wdcount = value; }
        }

        private long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// IdStr and CompanyInfoIdStr have no setter and are recomputed from their long source on
        /// each read.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        private long _companyinfoid;
        public long CompanyInfoId
        {
            get { return _companyinfoid; }
            set { _companyinfoid = value; }
        }

        public string CompanyInfoIdStr
        {
            get { return CompanyInfoId.ToString(); }
        }

		private string _name;
        [Required(ErrorMessage = "昵称不能为空")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

		private string _qq;
        public string Qq
        {
            get { return _qq; }
            set { _qq = value; }
        }

		private string _phone;
        /// <summary>
        /// StringLength with both minimum and maximum at 11 means exactly eleven characters, so a
        /// 10-digit number fails. StringLength would let null through, but Required already rejects
        /// it.
        /// </summary>
        [Required(ErrorMessage = "手机号码不能为空")]
        [StringLength(11, MinimumLength = 11, ErrorMessage = "手机号码长度不正确")]
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

		private string _email;
        /// <summary>
        /// The pattern is matched case-sensitively, so only lowercase letters and digits pass
        /// around the separators, and an address with a capital letter fails. A null or empty Email
        /// passes because the attribute skips those values.
        /// </summary>
        [RegularExpression(@"^[a-z0-9]+([._\-]*[a-z0-9])*@([a-z0-9]+[-a-z0-9]*[a-z0-9]+.){1,63}[a-z0-9]+$", ErrorMessage = "格式不正确")]
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

		private bool _release;
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

		private string _weixin;
        public string WeiXin
        {
            get { return _weixin; }
            set { _weixin = value; }
        }

		private string _weixinimgname;
        public string WeiXinImgName
        {
            get { return _weixinimgname; }
            set { _weixinimgname = value; }
        }

		private bool _isonlineman;
        public bool IsOnlineMan
        {
            get { return _isonlineman; }
            set { _isonlineman = value; }
        }

		private int _orderindex;
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }

		private Guid _staffid;
		public Guid StaffId
        {
			get { return _staffid; }
			set { _staffid = value; }
		}

    }
}
