using Newtonsoft.Json;
using System.Security.Principal;
using BraveRel.Model;

namespace BraveRel.Comm.API
{
    /// <summary>
    /// 员工账户用于Api登录验证 用户验证缓存
    /// </summary>
    public class Identity : GenericIdentity
    {
        /// <summary>
        /// IdentityLoginModel操作对象
        /// </summary>
        /// <param name="name"></param>
        /// <param name="accesstype"></param>
        public Identity(string name, AccessTypeEnum accesstype)
            : base(name, accesstype.ToString())
        {
            // The base class receives the enum name as its authentication type, e.g. "WEBAPI".
            this.AccessType = accesstype;
        }
        /// <summary>
        /// 账户类型
        /// </summary>
        public AccessTypeEnum AccessType { get; set; }
        /// <summary>
        /// 账户序列化
        /// </summary>
        /// <returns></returns>
        public string Serialize()
        {
            // Output is read back by Deserialize, so both must use the same IdentityLoginModel
            // shape.
            return JsonConvert.SerializeObject(new IdentityLoginModel
            {
                Name = this.Name,
                AccessType = this.AccessType,
                AccountInfo = this.AccountInfo
            });
        }
        /// <summary>
        /// 账户反序列化
        /// </summary>
        /// <param name="userData"></param>
        public void Deserialize(string userData)
        {
            // Name is not restored here; it keeps the value given to the constructor.
            var account = JsonConvert.DeserializeObject<IdentityLoginModel>(userData);
            // A JSON "null" yields a null account, and this line then throws
            // NullReferenceException.
            this.AccessType = account.AccessType;
            this.AccountInfo = account.AccountInfo;
        }
        /// <summary>
        /// 账户信息
        /// </summary>
        public AccountManager AccountInfo { get; set; }
    }

    /// <summary>
    /// 账户登录简易类型
    /// </summary>
    public class IdentityLoginModel
    {
        /// <summary>
        /// 员工编号
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 账户类型
        /// </summary>
        public AccessTypeEnum AccessType { get; set; }
        /// <summary>
        /// 员工账户信息
        /// </summary>
        public AccountManager AccountInfo { get; set; }
    }

    /// <summary>
    /// 登录账户
    /// </summary>
    public class LoginAccount : AccountManager
    {
        /// <summary>
        /// 等级ID
        /// </summary>
        public long LevelId { get; set; }

        /// <summary>
        /// String类型LevelId
        /// </summary>
        public string LevelIdStr
        {
            get
            {
                // Gives LevelId in text form, e.g. 42 becomes "42".
                return this.LevelId.ToString();
            }
        }
        /// <summary>
        /// 微信KF链接
        /// </summary>
        public string WxKFUrl { get; set; } = string.Empty;
        /// <summary>
        /// 微信会员卡激活QR地址
        /// </summary>
        public string WxCardQRUrl { get; set; } = string.Empty;
        /// <summary>
        /// 用户微信用户信息
        /// </summary>
        public loginUserWxInfo UserWxInfo { get; set; }
    }

    /// <summary>
    /// Holds the viewer's WeChat openid, unionid, nickname and avatar, attached to a LoginAccount.
    /// </summary>
    public class loginUserWxInfo
    {
        /// <summary>
        /// openId
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// unionId
        /// </summary>
        public string unionid { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string nickname { get; set; }
        /// <summary>
        /// 头像
        /// </summary>
        public string avatarUrl { get; set; }
    }
}
