/*
 * Calls the sign-in web service over HTTP with TestEnv.Get, parses each answer with TestEnv.Json,
 * and checks the fields each entry point returns. The shared Login helper covers the entry points
 * that take only userName, passWord and isLogin. The entry points that need more arguments build
 * their own query strings. The seed customer's account, password hash and Ids and the refusal
 * message are public so the registration tests can reuse them. A right password is proven by
 * getting the deployment refusal instead of the wrong-password message.
 */
using System;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 1, sign in and account state (WelleLixWebService.asmx). Every sign-in of a known account and password is
    /// refused: first by the deployment licence check (Account.SolbeLiaLoginCheck: no CustomPublishSetting.config, so
    /// CustomPubishBll reports a custom deployment without an end date, "服务器时间已到期..."), and the account state checks
    /// by Account.ContractExpiresCheck (the seed manufacturer's contract ended on 2020-01-01). The tests assert those
    /// refusals and the checks before and beside them; a wrong password is told apart from a refused right one.
    /// </summary>
    public class Jobs01_SignInTests
    {
        /// <summary>
        /// This is the seed customer's plain password, which the service hashes before comparing.
        /// Only a right pair gets past the password check to reach SignInRefused.
        /// </summary>
        public const string CustomerAccount = "democust", CustomerPassword = "cust123";
        /// <summary>
        /// Used where the service is sent the stored form instead of the typed password:
        /// LoginAuthentication, the cached account JSON and the Login01 hash case.
        /// </summary>
        public const string CustomerPasswordHash = "GiO3xGH4BG3EDjRGBpfzSN=="; // MD5encryption.MD5("cust123"), as stored
        /// <summary>
        /// This Id is used by the by-Id state check, the cached state check, customer info and
        /// ckLoginUser. The join application test in Jobs03 also uses it.
        /// </summary>
        public static readonly Guid CustomerId = new Guid("33333333-3333-3333-3333-333333333333");
        /// <summary>
        /// Belongs to demostaff. ckLoginUser grants this Id supplier-side access, and Jobs03 posts
        /// it as a join application's referrer.
        /// </summary>
        public static readonly Guid StaffId = new Guid("22222222-2222-2222-2222-222222222222");
        /// <summary>
        /// Public so other job tests can tell a sign-in that passed the password check from one
        /// that failed it.
        /// </summary>
        public const string SignInRefused = "服务器时间已到期，请联系软件提供商";
        /// <summary>
        /// CheckAccountState gives CustomerExpired for customer accounts and ServiceExpired for the
        /// manufacturer and staff accounts. WrongPassword is shared by bad passwords and unknown
        /// accounts.
        /// </summary>
        const string CustomerExpired = "该账号已到期", ServiceExpired = "服务已到期，暂不支持登录操作", WrongPassword = "用户名或密码错误";

        static JToken Login(string method, string user, string password)
        {
            // TestEnv.Get fills the placeholders from the arguments in order, so isLogin is always
            // false for callers of this helper.
            return TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/" + method + "?userName={0}&passWord={1}&isLogin={2}", user, password, false));
        }

        [Fact]
        public void CustomerSignInIsRefusedByTheExpiredDeployment()
        {
            var answer = Login("Login", CustomerAccount, CustomerPassword);

            // The flag sits under the key scuess as the string "false", not a JSON boolean, so it
            // is compared as text.
            Assert.Equal("false", (string)answer["scuess"]);
            Assert.Equal(SignInRefused, (string)answer["msg"]);
            // The manufacturer account demo and the staff account demostaff get the same refusal,
            // so the licence check applies to all three account types.
            Assert.Equal(SignInRefused, (string)Login("Login", "demo", "demo123")["msg"]);
            Assert.Equal(SignInRefused, (string)Login("Login01", "demostaff", "staff123")["msg"]);
        }

        [Fact]
        public void EverySignInEntryRefusesTheExpiredDeployment()
        {
            // LoginWxSamll needs the seed manufacturer as both wxsmallmid and wxsmallcid. With
            // another shop Id it stops earlier with a different message (see the mini-program
            // test).
            string mid = TestEnv.ManufacturerId.ToString();
            Assert.Equal(SignInRefused, (string)Login("Login01", CustomerAccount, CustomerPassword)["msg"]);
            // the stored hash (24 chars ending "==") is taken as it is, as the mini programs send it
            Assert.Equal(SignInRefused, (string)TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/Login01?userName={0}&passWord={1}&isLogin={2}",
                CustomerAccount, CustomerPasswordHash, true))["msg"]);
            // Login02 takes an empty staffId and still reaches the licence check.
            Assert.Equal(SignInRefused, (string)TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/Login02?userName={0}&passWord={1}&isLogin={2}&staffId={3}",
                CustomerAccount, CustomerPassword, false, ""))["msg"]);
            // LoginAIO and LoginTV also take an mCode; here it is any short text.
            Assert.Equal(SignInRefused, (string)TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/LoginAIO?userName={0}&passWord={1}&isLogin={2}&mCode={3}",
                CustomerAccount, CustomerPassword, false, "M1"))["msg"]);
            Assert.Equal(SignInRefused, (string)TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/LoginWxSamll?userName={0}&passWord={1}&isLogin={2}&staffId={3}&wxsmallmid={4}&wxsmallcid={5}",
                CustomerAccount, CustomerPassword, false, "", mid, mid))["msg"]);
        }

        [Fact]
        public void WrongPasswordIsRefusedAndAnUnknownAccountIsMarked()
        {
            var wrong = Login("Login", CustomerAccount, "not-" + CustomerPassword);
            // An 8-hex-digit random suffix keeps the unknown name from matching any seeded
            // account.
            var unknown = Login("Login", "nobody-" + Guid.NewGuid().ToString("N").Substring(0, 8), CustomerPassword);

            Assert.Equal(WrongPassword, (string)wrong["msg"]);
            // Both answers share one message. Only the unknown account carries ecode "10001"; a
            // known account with a bad password has no ecode key, which makes this Assert.Null the
            // only way to tell them apart.
            Assert.Null(wrong["ecode"]);
            Assert.Equal(WrongPassword, (string)unknown["msg"]);
            Assert.Equal("10001", (string)unknown["ecode"]);
            Assert.Equal(WrongPassword, (string)Login("Login01", CustomerAccount, "not-" + CustomerPassword)["msg"]);
        }

        [Fact]
        public void MiniProgramAndTvSignInKeepToTheirOwnAccounts()
        {
            string mid = TestEnv.ManufacturerId.ToString();
            // The same shop Id goes into both wxsmallmid and wxsmallcid.
            Func<string, string, string, string> wxSmall = (user, pwd, shop) => (string)TestEnv.Json(TestEnv.Get(
                "/WelleLixWebService.asmx/LoginWxSamll?userName={0}&passWord={1}&isLogin={2}&staffId={3}&wxsmallmid={4}&wxsmallcid={5}",
                user, pwd, false, "", shop, shop))["msg"];
            // LoginTV takes the manufacturer Id first and uses the fixed machine code TV1.
            Func<string, string, string, string> tv = (tvMid, user, pwd) => (string)TestEnv.Json(TestEnv.Get(
                "/WelleLixWebService.asmx/LoginTV?mid={0}&userName={1}&passWord={2}&isLogin={3}&mCode={4}", tvMid, user, pwd, false, "TV1"))["msg"];

            // A manufacturer account is stopped before the licence check, so the mini-program
            // refusal replaces SignInRefused.
            Assert.Equal("厂家账号不能登录小程序", wxSmall("demo", "demo123", mid));
            Assert.Equal("账号非当前厂家下的账号", wxSmall(CustomerAccount, CustomerPassword, Guid.NewGuid().ToString()));
            // An unknown mid in LoginTV gives one message. The seed manufacturer's own mid gives
            // another (next line), so the service checks the mid before it checks the account.
            Assert.Equal("抱歉~目前仅支持客户旗下账号登录", tv(Guid.NewGuid().ToString(), CustomerAccount, CustomerPassword));
            Assert.Equal("当前账号不允许登录", tv(mid, CustomerAccount, CustomerPassword));
        }

        [Fact]
        public void AccountStateChecksReportTheExpiredContractAndAnUnknownAccount()
        {
            // Each call of byName sends a fresh request.
            Func<string, JToken> byName = user => TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/CheckAccountState?userName={0}", user));
            var byId = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/CheckAccountStateWxSmall?mid={0}&systemId={1}", TestEnv.ManufacturerId, CustomerId));
            // The account goes as a form field named accountJson, holding Id, Account and the
            // stored Password hash.
            var cached = TestEnv.Json(TestEnv.Post("/WelleLixWebService.asmx/CheckAccountUpdateState", new System.Collections.Generic.Dictionary<string, string>
            {
                { "accountJson", new JObject { ["Id"] = CustomerId, ["Account"] = CustomerAccount, ["Password"] = CustomerPasswordHash }.ToString() }
            }));

            Assert.False((bool)byName(CustomerAccount)["Result"]);
            Assert.Equal(CustomerExpired, (string)byName(CustomerAccount)["Message"]);
            Assert.Equal(ServiceExpired, (string)byName("demo")["Message"]);
            Assert.Equal(ServiceExpired, (string)byName("demostaff")["Message"]);
            Assert.Equal("登录账号nobody-x1信息不存在", (string)byName("nobody-x1")["Message"]); // GetAccountInfo2 gives null for it
            Assert.False((bool)byId["Result"]);
            Assert.Equal(CustomerExpired, (string)byId["Message"]);
            // On the by-Id check, ReturnObj2 carries the number 101 together with the expired
            // message.
            Assert.Equal(101, (int)byId["ReturnObj2"]);
            Assert.False((bool)cached["Result"]);
            Assert.Equal(CustomerExpired, (string)cached["Message"]);
        }

        [Fact]
        public void CustomerInfoGivesTheSeedCustomerWithItsShopAndSupplier()
        {
            // affidataId is given the manufacturer Id too.
            var cus = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetCustomerInfo?mid={0}&affidataId={1}&customerId={2}",
                TestEnv.ManufacturerId, TestEnv.ManufacturerId, CustomerId));

            Assert.Equal(CustomerId, (Guid)cus["Id"]);
            Assert.Equal("演示客户", (string)cus["CustomerName"]);
            Assert.Equal(1L, (long)cus["LevelId"]);
            Assert.Equal("演示客户门店", (string)cus["ComPanyName"]);
            // The supplier's company name and phone come back on the customer's record, beside the
            // customer's own shop name.
            Assert.Equal("演示厂家有限公司", (string)cus["ServiceComPanyName"]);
            Assert.Equal("400-800-0001", (string)cus["ServerPhone"]);
        }

        [Fact]
        public void EntranceCheckLetsEachAccountTypeOnlyIntoItsOwnSide()
        {
            // pwd takes the stored hash. logoEntrance is "Client" or "Suplier", spelled as the
            // service matches it.
            Func<string, string, string, JToken> check = (user, hash, entrance) => TestEnv.Json(TestEnv.Get(
                "/WelleLixWebService.asmx/LoginAuthentication?account={0}&pwd={1}&logoEntrance={2}", user, hash, entrance));

            Assert.True((bool)check(CustomerAccount, CustomerPasswordHash, "Client")["Result"]);
            Assert.Equal("该账号无权限进入供货端", (string)check(CustomerAccount, CustomerPasswordHash, "Suplier")["Message"]);
            // This literal is demostaff's stored hash, sent as it is.
            Assert.True((bool)check("demostaff", "3pv1ZD6r+A9KVv2ju7hEgw==", "Suplier")["Result"]);
            Assert.Equal("该账号无权限进入订货端", (string)check("demostaff", "3pv1ZD6r+A9KVv2ju7hEgw==", "Client")["Message"]);
        }

        [Fact]
        public void PhoneSignInListsTheAccountOfThatPhone()
        {
            // The phone number goes in as userName. The query also passes islogoBefore and isStaff
            // as false and an empty userId.
            var list = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/Loginck?userName={0}&passWord={1}&mid={2}&islogoBefore={3}&isStaff={4}&userId={5}",
                "13800000003", CustomerPassword, TestEnv.ManufacturerId, false, false, ""));
            var wrong = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/Loginck?userName={0}&passWord={1}&mid={2}&islogoBefore={3}&isStaff={4}&userId={5}",
                "13800000003", "not-" + CustomerPassword, TestEnv.ManufacturerId, false, false, ""));

            Assert.True((bool)list["Result"]);
            // Exactly one account matches this phone. It carries the name of the test database, so
            // callers can pick that database.
            var account = Assert.Single((JArray)list["ReturnObj"]);
            Assert.Equal(CustomerAccount, (string)account["Account"]);
            Assert.Equal(TestEnv.DbName, (string)account["DBName"]);
            Assert.False((bool)wrong["Result"]);
            // Loginck's refusal text differs from Login's wrong-password message.
            Assert.Equal("账号或密码错误", (string)wrong["Message"]);
        }

        [Fact]
        public void SupplierSideAccessIsGivenToTheMultiLevelManufacturerButNotToAPlainCustomer()
        {
            // ckLoginUser answers bare text, not JSON, so the body is trimmed and compared to
            // "True" or "False".
            Func<Guid, string> ck = id => TestEnv.Get("/WelleLixWebService.asmx/ckLoginUser?dbkey={0}&SystemUserId={1}&manufacturersId={2}",
                TestEnv.DbName, id, TestEnv.ManufacturerId).Trim();

            // The manufacturer's own Id counts as a supplier-side user.
            Assert.Equal("True", ck(TestEnv.ManufacturerId));
            Assert.Equal("False", ck(CustomerId));
        }

        [Fact]
        public void SupplierSideAccessIsGivenToTheManufacturersOwnStaff()
        {
            // demostaff: AccountManager Type 3, ParentId the seed manufacturer, IsMultiLevel 0; the same account that
            // LoginAuthentication lets into the supplier side.
            var answer = TestEnv.Get("/WelleLixWebService.asmx/ckLoginUser?dbkey={0}&SystemUserId={1}&manufacturersId={2}",
                TestEnv.DbName, StaffId, TestEnv.ManufacturerId).Trim();

            Assert.Equal("True", answer);
        }
    }
}
