/*
 * Adds a return URL and three login flags to the inherited account-validation data, with no logic
 * of its own.
 */
namespace BraveRel.Model {
    /// <summary>
    /// 新的帐号验证Model,带自动登录
    /// </summary>
	public class AutoLoginAccountValidate:AccountValidate
    {
        public string ReturnUrl { get; set; }

        public bool Remember { get; set; }

        public bool IsAutoLogin { get; set; }

        public bool IsUsePW { get; set; }
    }
}
