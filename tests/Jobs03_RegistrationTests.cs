/*
 * Drives the registration and password endpoints, and reads each SMS code straight from the SMSLog
 * table with SqlClient. A new account or password is then proven through the Login entry of the
 * sign-in service. Each flow must send before SentCode reads, since the code only exists once the
 * send has written its SMSLog row. Fresh phones come from NewPhone, so runs seldom hit a number
 * registered before. The password customer, the guest customer and phone 13900000309 are seeded
 * rows. Two tests change the password customer's password; each checks only its own random new
 * one, so their order does not matter.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 3, registration and passwords by SMS code (UDenwebCustomrOrderService.asmx). The SMS gateway is the local
    /// outbox stand-in; the program keeps each code it sends in the manufacturer database's SMSLog (Result) and checks
    /// it from there, so the tests read it there. Rows of their own: tests/data/*/03_registration.sql.
    /// A newly registered account or a new password is proven by signing in: the answer then is the deployment refusal
    /// that every known account and right password gets (Jobs01_SignInTests.SignInRefused), not "用户名或密码错误".
    /// </summary>
    public class Jobs03_RegistrationTests
    {
        /// <summary>
        /// Prefix for the registration service's endpoints; Call appends the method name and query.
        /// </summary>
        const string Svc = "/UDenwebCustomrOrderService.asmx/";
        /// <summary>
        /// The seed manufacturer's Id goes into both mid and affidataId on every call.
        /// </summary>
        static readonly string Mid = TestEnv.ManufacturerId.ToString();
        /// <summary>
        /// This seeded customer has its own phone and is the one whose password gets reset or
        /// changed.
        /// </summary>
        static readonly Guid PwdCustomerId = new Guid("a3000000-0000-0000-0000-000000000001");
        /// <summary>
        /// This seeded guest customer is refused a password change.
        /// </summary>
        static readonly Guid GuestCustomerId = new Guid("a3000000-0000-0000-0000-000000000002");
        const string PwdCustomerAccount = "pwdcust03", PwdCustomerPhone = "13900000301";
        /// <summary>
        /// Shared by every NewPhone call; System.Random is not thread-safe, so each use is locked.
        /// </summary>
        static readonly Random Rnd = new Random();

        static string NewPhone()
        {
            // Next's upper bound is exclusive, so the 8 digits run from 10000000 to 99999998. The
            // result is an 11-digit number such as 13712345678.
            lock (Rnd) return "137" + Rnd.Next(10000000, 99999999);
        }

        /// <summary>The code last sent to the phone for that purpose, where the program keeps it.</summary>
        static string SentCode(string phone, string sendType)
        {
            // Takes the newest row for that phone and send type, so a later send replaces an
            // earlier code. With no row, Convert.ToString turns the null scalar into an empty
            // string.
            using (var conn = new SqlConnection("Data Source=127.0.0.1,1433;Initial Catalog=" + TestEnv.DbName + ";User ID=sa;Password=braverel"))
            using (var cmd = new SqlCommand("SELECT TOP 1 Result FROM SMSLog WHERE Received=@P AND ActionCode=@A ORDER BY SendTime DESC", conn))
            {
                cmd.Parameters.AddWithValue("@P", phone);
                cmd.Parameters.AddWithValue("@A", sendType);
                conn.Open();
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        static JToken Call(string method, string query, params object[] args)
        {
            // Placeholders in query are filled from args in order by TestEnv.Get.
            return TestEnv.Json(TestEnv.Get(Svc + method + "?" + query, args));
        }

        static string SignIn(string account, string password)
        {
            // Returns only the msg text: SignInRefused means the password matched, and the
            // wrong-password text means it did not.
            return (string)TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/Login?userName={0}&passWord={1}&isLogin={2}", account, password, false))["msg"];
        }

        [Fact]
        public void NewCustomerRegistersWithTheSmsCodeAndCanThenSignIn()
        {
            // The account name is built from the phone, for example reg13712345678, so it is new
            // each run.
            string phone = NewPhone(), account = "reg" + phone;

            var sent = Call("SendSMS", "mid={0}&affidataId={1}&phone={2}&sendType={3}", Mid, Mid, phone, "SMSToRegister");
            Assert.True((bool)sent["Result"], (string)sent["Message"]);
            string code = SentCode(phone, "SMSToRegister");
            // Codes are six characters long, which the wrong-code choice below relies on.
            Assert.Equal(6, code.Length);
            var checkedCode = Call("CheckSMSCode", "mid={0}&affidataId={1}&phone={2}&phoneCode={3}&sendType={4}", Mid, Mid, phone, code, "SMSToRegister");
            Assert.Equal("验证成功", (string)checkedCode["Message"]);

            // Picks a six-digit code that surely differs: 111111 if the real code is 000000, else
            // 000000.
            string wrongCode = code == "000000" ? "111111" : "000000";
            // The wrong-code attempt runs first and must leave the real code usable, because the
            // next call registers with it.
            var refused = Call("SMSRegister", "mid={0}&affidataId={1}&phone={2}&phoneCode={3}&password={4}&staffId={5}&account={6}&linkName={7}&customerName={8}",
                Mid, Mid, phone, wrongCode, "Reg12345", "", account, "孙八", "注册客户" + phone);
            var registered = Call("SMSRegister", "mid={0}&affidataId={1}&phone={2}&phoneCode={3}&password={4}&staffId={5}&account={6}&linkName={7}&customerName={8}",
                Mid, Mid, phone, code, "Reg12345", "", account, "孙八", "注册客户" + phone);

            Assert.Equal("验证码有误", (string)refused["Message"]);
            Assert.True((bool)registered["Result"], (string)registered["Message"]);
            Assert.Equal("注册成功", (string)registered["Message"]);
            Assert.Equal(account, (string)registered["ReturnObj"]["Account"]);
            // The new account and password reach the deployment refusal, not the wrong-password
            // message.
            Assert.Equal(Jobs01_SignInTests.SignInRefused, SignIn(account, "Reg12345"));
        }

        [Fact]
        public void RegistrationCodeIsNotSentToThePhoneOfACustomer()
        {
            // the check looks at the manufacturer's customers (CustomerDataDal.Exists: AccountType 0..3)
            var sent = Call("SendSMS", "mid={0}&affidataId={1}&phone={2}&sendType={3}", Mid, Mid, PwdCustomerPhone, "SMSToRegister");

            // The password customer's phone is already registered, so no code is sent.
            Assert.False((bool)sent["Result"]);
            Assert.Equal("该手机号已经被注册", (string)sent["Message"]);
        }

        [Fact]
        public void WrongAndExpiredSmsCodesAreRefused()
        {
            // 13900000309 was sent 246810 in 2020 (tests/data/BraveRelDemo/03_registration.sql)
            var expired = Call("CheckSMSCode", "mid={0}&affidataId={1}&phone={2}&phoneCode={3}&sendType={4}", Mid, Mid, "13900000309", "246810", "SMSToRegister");
            // A wrong code on the same phone is refused as incorrect, not as expired. So the
            // expiry check only applies to a code that matches.
            var wrong = Call("CheckSMSCode", "mid={0}&affidataId={1}&phone={2}&phoneCode={3}&sendType={4}", Mid, Mid, "13900000309", "135790", "SMSToRegister");
            // Empty account, contact and customer names still get the expiry message, so the code
            // is checked before those fields.
            var expiredRegistration = Call("SMSRegister", "mid={0}&affidataId={1}&phone={2}&phoneCode={3}&password={4}&staffId={5}&account={6}&linkName={7}&customerName={8}",
                Mid, Mid, "13900000309", "246810", "Reg12345", "", "", "", "");

            Assert.False((bool)expired["Result"]);
            Assert.Equal("验证码已过期，请重新获取", (string)expired["Message"]);
            Assert.False((bool)wrong["Result"]);
            Assert.Equal("验证码不正确", (string)wrong["Message"]);
            Assert.False((bool)expiredRegistration["Result"]);
            Assert.Equal("验证码已过期，请重新获取", (string)expiredRegistration["Message"]);
        }

        [Fact]
        public void ForgottenPasswordIsResetAfterTheSmsCodeAndTheNewOneSignsIn()
        {
            // Example value: P1a2b3c4, eight characters made of P and seven hex digits.
            string newPassword = "P" + Guid.NewGuid().ToString("N").Substring(0, 7);

            // loginEntiy is left empty for a customer account.
            var sent = Call("SendPwdSMS", "mid={0}&affidataId={1}&phone={2}&account={3}&sendType={4}&loginEntiy={5}",
                Mid, Mid, PwdCustomerPhone, PwdCustomerAccount, "SMSToCustomerForgetPwdReset", "");
            Assert.True((bool)sent["Result"], (string)sent["Message"]);
            string code = SentCode(PwdCustomerPhone, "SMSToCustomerForgetPwdReset");
            var verified = Call("CheckSMSCodeFindPwd", "mid={0}&affidataId={1}&phone={2}&phoneCode={3}&sendType={4}&account={5}",
                Mid, Mid, PwdCustomerPhone, code, "SMSToCustomerForgetPwdReset", PwdCustomerAccount);
            Assert.True((bool)verified["Result"], (string)verified["Message"]);
            // The reset takes the customer's Id, not the phone or code; it runs only after
            // CheckSMSCodeFindPwd has accepted the code.
            var reset = Call("ResetCustomerPwd", "mid={0}&urId={1}&NewPwd={2}", Mid, PwdCustomerId, newPassword);

            Assert.True((bool)reset["Result"]);
            Assert.Equal(Jobs01_SignInTests.SignInRefused, SignIn(PwdCustomerAccount, newPassword));
            // old123 is the seeded password. It fails after either this reset or the RePassword
            // test, so the assert holds in any order.
            Assert.Equal("用户名或密码错误", SignIn(PwdCustomerAccount, "old123"));
        }

        [Fact]
        public void PasswordRecoveryIsOnlyForCustomersWithTheirOwnPhone()
        {
            // The send lambda returns only the message; each case below is refused before a code
            // is sent.
            Func<string, string, string> send = (account, phone) => (string)Call("SendPwdSMS", "mid={0}&affidataId={1}&phone={2}&account={3}&sendType={4}&loginEntiy={5}",
                Mid, Mid, phone, account, "SMSToCustomerForgetPwdReset", "")["Message"];

            Assert.Equal("厂家账号不支持密码找回，请联系系统服务商", send("demo", "13800000001"));
            Assert.Equal("员工账号不支持密码找回", send("demostaff", "13800000002"));
            Assert.Equal("该账号不存在", send("nobody-p3", "13800000009"));
            // The password customer with a phone not its own gets the same answer as an unknown
            // account.
            Assert.Equal("该账号不存在", send(PwdCustomerAccount, "13800000003"));
        }

        [Fact]
        public void CustomerPasswordChangeIsRefusedToGuestAccounts()
        {
            string newPassword = "R" + Guid.NewGuid().ToString("N").Substring(0, 7);

            // Type 2 is passed for the guest's change. The refusal comes back as JSON, while
            // RePassword answers bare text.
            var guest = Call("ResetPassword", "dbkey={0}&systemUserId={1}&NewPwd={2}&Type={3}", TestEnv.DbName, GuestCustomerId, "x123456", 2);
            string changed = TestEnv.Get(Svc + "RePassword?dbkey={0}&customerId={1}&NewPwd={2}", TestEnv.DbName, PwdCustomerId, newPassword).Trim();

            Assert.False((bool)guest["Result"]);
            Assert.Equal("该用户无修改密码的权限", (string)guest["Message"]);
            // The guest's password was not changed, because x123456 is still a wrong password.
            Assert.Equal("用户名或密码错误", SignIn("guest0301", "x123456"));
            Assert.Equal("True", changed);
            Assert.Equal(Jobs01_SignInTests.SignInRefused, SignIn(PwdCustomerAccount, newPassword));
        }

        [Fact]
        public void PhoneQuickSignInGivesTheCustomerOfThatPhoneOrANewAccount()
        {
            string phone = NewPhone();
            Func<string, string> send = p =>
            {
                Call("SendSMS", "mid={0}&affidataId={1}&phone={2}&sendType={3}", Mid, Mid, p, "SMSToLogin");
                return SentCode(p, "SMSToLogin");
            };
            // Two codes are read separately: one for the new phone and one for the password
            // customer's phone.
            string code = send(phone), known = send(PwdCustomerPhone);

            // Uses the same wrong-code choice as registration: any code other than the real one.
            var wrong = Call("GetPhoneAccount", "mid={0}&affidataId={1}&phone={2}&phoneCode={3}&staffId={4}", Mid, Mid, phone, code == "000000" ? "111111" : "000000", "");
            var created = Call("GetPhoneAccount", "mid={0}&affidataId={1}&phone={2}&phoneCode={3}&staffId={4}", Mid, Mid, phone, code, "");
            var found = Call("GetPhoneAccount", "mid={0}&affidataId={1}&phone={2}&phoneCode={3}&staffId={4}", Mid, Mid, PwdCustomerPhone, known, "");

            Assert.Equal("验证码有误", (string)wrong["Message"]);
            Assert.Equal("注册成功", (string)created["Message"]);
            // A new phone makes an account whose login name is the phone itself, with a fixed
            // default password whose stored hash is returned.
            Assert.True((bool)created["IsRegister"]);
            Assert.Equal(phone, (string)created["loginName"]);
            Assert.Equal("4QrcOUm6Wau+VuBX8g+IPg==", (string)created["loginPwd"]); // MD5encryption.MD5("123456")
            // The default password signs in, proven by the deployment refusal.
            Assert.Equal(Jobs01_SignInTests.SignInRefused, SignIn(phone, "123456"));
            Assert.Equal("已有账号", (string)found["Message"]);
            Assert.Equal(PwdCustomerAccount, (string)found["loginName"]);
        }

        [Fact]
        public void PhoneQuickSignInASecondTimeFindsTheAccountTheFirstMade()
        {
            string phone = NewPhone();
            Call("SendSMS", "mid={0}&affidataId={1}&phone={2}&sendType={3}", Mid, Mid, phone, "SMSToLogin");
            string code = SentCode(phone, "SMSToLogin");

            var created = Call("GetPhoneAccount", "mid={0}&affidataId={1}&phone={2}&phoneCode={3}&staffId={4}", Mid, Mid, phone, code, "");
            // The same code is accepted a second time; it now finds the account made by the first
            // call instead of making another.
            var again = Call("GetPhoneAccount", "mid={0}&affidataId={1}&phone={2}&phoneCode={3}&staffId={4}", Mid, Mid, phone, code, "");

            Assert.Equal("注册成功", (string)created["Message"]);
            Assert.Equal("已有账号", (string)again["Message"]);
            Assert.Equal((string)created["loginName"], (string)again["loginName"]);
        }

        [Fact]
        public void JoinApplicationIsSavedOnceAndTheSecondWithTheSameMobileIsRefused()
        {
            // The test picks the application Id so it can read the saved row back.
            Guid id = Guid.NewGuid();
            // Website and company name include the mobile, so each run's row is unique.
            string mobile = NewPhone(), website = "http://join" + mobile + ".example";
            // Field names are sent as the service spells them, including eamil and the separate
            // mobile and phone.
            Func<Guid, JToken> apply = applicationId => TestEnv.Json(TestEnv.Post(Svc + "AddJoinInfo", new Dictionary<string, string>
            {
                { "Id", applicationId.ToString() }, { "mid", Mid }, { "customerId", Jobs01_SignInTests.CustomerId.ToString() },
                { "proposerId", Jobs01_SignInTests.CustomerId.ToString() }, { "mobile", mobile }, { "phone", "010-88880000" },
                { "companyName", "加盟公司" + mobile }, { "eamil", "join@example.com" }, { "linkman", "周九" }, { "job", "店长" },
                { "address", "北京市东城区五号" }, { "joinCause", "经营建材" }, { "companyWebsite", website }, { "remark", "test" },
                { "referrer", Jobs01_SignInTests.StaffId.ToString() }
            }));

            var saved = apply(id);
            // A new Id with the same mobile is refused, so the duplicate check is on the mobile,
            // not the Id.
            var repeated = apply(Guid.NewGuid());

            Assert.True((bool)saved["Result"], (string)saved["Message"]);
            Assert.False((bool)repeated["Result"]);
            Assert.Equal("该手机号码已使用,不能再次使用,", (string)repeated["Message"]);
            using (var conn = new SqlConnection("Data Source=127.0.0.1,1433;Initial Catalog=" + TestEnv.DbName + ";User ID=sa;Password=braverel"))
            using (var cmd = new SqlCommand("SELECT CompanyName, CompanyWebsite, Referrer, Mobile FROM JoinInfo WHERE Id=@Id", conn))
            {
                cmd.Parameters.AddWithValue("@Id", id);
                conn.Open();
                using (var row = cmd.ExecuteReader())
                {
                    Assert.True(row.Read());
                    Assert.Equal("加盟公司" + mobile, row.GetString(0));
                    Assert.Equal(website, row.GetString(1));
                    // The saved Referrer is a name, not the staff Id that was posted.
                    Assert.Equal("李四", row.GetString(2));
                    // Mobile is stored as a bigint, so the phone text is parsed to long for the
                    // comparison.
                    Assert.Equal(long.Parse(mobile), row.GetInt64(3));
                }
            }
        }
    }
}
