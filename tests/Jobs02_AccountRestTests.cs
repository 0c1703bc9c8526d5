using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 2, the account REST contract: IAccount's WebInvoke operations on class Account, served as Account.svc
    /// (webHttpBinding, XML answers). Mono's UriTemplate matches no path segment holding two variables, so only the
    /// operations with one variable per segment (GetNewVersion, CheckAccountState/userName={userName},
    /// CheckAccountUpdateState/accountJson={accountJson}) can be reached.
    /// </summary>
    public class Jobs02_AccountRestTests
    {
        /// <summary>The text of the answer's XML (a string result, wrapped or bare).</summary>
        static string Text(string body)
        {
            return XDocument.Parse(body.Trim()).Root.Value;
        }

        [Fact]
        public void NewVersionIsTheConfiguredSystemVersion()
        {
            Assert.Equal("1.0.0", Text(TestEnv.Get("/Account.svc/GetNewVersion")));
        }

        [Fact]
        public void AccountStateOverRestRefusesTheExpiredContract()
        {
            var customer = JToken.Parse(Text(TestEnv.Get("/Account.svc/CheckAccountState/userName={0}", Jobs01_SignInTests.CustomerAccount)));
            var manufacturer = JToken.Parse(Text(TestEnv.Get("/Account.svc/CheckAccountState/userName={0}", "demo")));

            Assert.False((bool)customer["Result"]);
            Assert.Equal("该账号已到期", (string)customer["Message"]);
            Assert.False((bool)manufacturer["Result"]);
            Assert.Equal("服务已到期，暂不支持登录操作", (string)manufacturer["Message"]);
        }

        [Fact]
        public void AccountUpdateStateTakesTheAccountJsonInItsPath()
        {
            string json = new JObject { ["Id"] = Jobs01_SignInTests.CustomerId, ["Account"] = Jobs01_SignInTests.CustomerAccount }.ToString(Newtonsoft.Json.Formatting.None);
            var answer = JToken.Parse(Text(TestEnv.Post("/Account.svc/CheckAccountUpdateState/accountJson=" + System.Uri.EscapeDataString(json),
                new System.Collections.Generic.Dictionary<string, string>())));

            Assert.False((bool)answer["Result"]);
            Assert.Equal("该账号已到期", (string)answer["Message"]);
        }
    }
}
