/*
 * Carries login form fields: account and login-account text, a password, the chosen user type,
 * remember-me and auto-login flags, and the IsShowRegister and IsShowGoMall flags.
 */
namespace BraveRel.Model
{
    public class LoginTemplateModel
    {
        private bool isRemember;
        private bool isAutoLogin;
        private string account;
        private string loginaccount;
        /// <summary>
        /// Holds the code listed on UserType; any other int is accepted without a check.
        /// </summary>
        private int userType;
        private string password;

        /// <summary>
        /// 帐号类型
        /// 1.经营者；
        /// 2.后台管理人员；
        /// 3.购买者；
        /// 4.大用户。
        /// </summary>
        public int UserType
        {
            get { return userType; }
            set { userType = value; }
        }

        public bool IsRemember
        {
            get { return isRemember; }
            set { isRemember = value; }
        }

        public bool IsAutoLogin
        {
            get { return isAutoLogin; }
            set { isAutoLogin = value; }
        }

        public string Account
        {
            get { return account; }
            set { account = value; }
        }

        public string LoginAccount
        {
            get { return loginaccount; }
            set { loginaccount = value; }
        }

        public string PassWord
        {
            get { return password; }
            set { password = value; }
        }

        public bool IsShowRegister
        {
            get;
            set;
        }

        /// <summary>
        /// IsShowGoMall starts true while IsShowRegister starts false, so a new instance has only
        /// IsShowGoMall switched on.
        /// </summary>
        public bool IsShowGoMall
        {
            get;
            set;
        } = true;
    }
}
