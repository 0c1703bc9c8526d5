/*
 * Drives the offline payment endpoints of the order web service over HTTP and checks their JSON
 * answers against seeded rows. The tests cover a pre-pay check, paying an order from the
 * customer's deposit, confirming payment slips, listing bank accounts, saving customer bank info,
 * recharge slips, and moving an overpayment into the deposit. Each call goes through TestEnv.Get
 * with a format string whose arguments fill the query, and TestEnv.Json parses the body. The
 * helpers Check, Deposit, PayFromDeposit, PaymentState and Recharges read or change the state that
 * tests compare before and after a call.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 11, offline payments and deposits (UDenwebCustomrOrderService.asmx). Rows of its own:
    /// tests/data/BraveRelDemo/11_payments.sql (customer c1100000-...-0001 with deposit 500 and orders 711000001 unpaid 100,
    /// 711000002 paid, 711000003 unpaid 800, 711000004 unpaid 200; customer c1100000-...-0002 with bank info; bank accounts
    /// 711001 in use, 711002 banned;
    /// customer c1100000-...-0003 with order 711000005 of 100.00 paid 150.00).
    /// </summary>
    public class Jobs11_PaymentsTests
    {
        /// <summary>
        /// Payer holds the deposit used by both deposit-payment tests; Recharger is the customer
        /// whose bank info and recharge slip are written.
        /// </summary>
        const string Payer = "c1100000-0000-0000-0000-000000000001";
        const string Recharger = "c1100000-0000-0000-0000-000000000002";
        /// <summary>
        /// Path prefix of the order web service; each helper appends a method name and its query
        /// string.
        /// </summary>
        const string Service = "/UDenwebCustomrOrderService.asmx/";

        static JToken Check(long orderId, string amount)
        {
            // The amount goes in as text, so a value like 200.01 reaches the server exactly as
            // written; the answer carries Result and Message.
            return TestEnv.Json(TestEnv.Get(Service + "Check_OrderPay?dbkey={0}&amount={1}&orderId={2}", TestEnv.DbName, amount, orderId));
        }

        static decimal Deposit(string customerId)
        {
            // Getdeposit answers a bare number rather than JSON, so the body is trimmed and parsed
            // as a decimal, and a non-numeric body makes decimal.Parse throw and fails the test.
            return decimal.Parse(TestEnv.Get(Service + "Getdeposit?dbkey={0}&customerId={1}", TestEnv.DbName, customerId).Trim());
        }

        static JToken PayFromDeposit(long orderId, string money, long payId)
        {
            // Pays the order from Payer's deposit with a fixed payment type and remark; payId
            // names the new payment, so each test passes an id of its own.
            return TestEnv.Json(TestEnv.Get(Service + "OrderPayNew?dbkey={0}&customerId={1}&PaymentType={2}&orderId={3}&ProcceId=&money={4}&ManufacturersId={5}&remark={6}&logTime=&payId={7}&userType=2",
                TestEnv.DbName, Payer, "预存支付", orderId, money, TestEnv.ManufacturerId, "余额付款", payId));
        }

        static int PaymentState(long orderId)
        {
            // The tests expect 1 for an unpaid order and 3 after a full deposit payment.
            return (int)TestEnv.Json(TestEnv.Get(Service + "GetOrder?dbkey={0}&orderId={1}", TestEnv.DbName, orderId))["PaymentState"];
        }

        [Fact]
        public void PaymentCheckRefusesPaidOrdersAndAmountsAboveWhatIsDue()
        {
            // 200 is exactly what is still due on order 711000004, so the boundary passes while
            // 200.01, one cent above it, is refused.
            Assert.True((bool)Check(711000004, "200")["Result"]);
            Assert.Equal("支付金额不能大于订单剩余应付金额", (string)Check(711000004, "200.01")["Message"]);
            // 711000002 is already paid and 719999999 has no row, so each gets its own message.
            Assert.Equal("订单已付款", (string)Check(711000002, "10")["Message"]);
            Assert.Equal("获取订单数据失败", (string)Check(719999999, "10")["Message"]);
        }

        [Fact]
        public void PayingFromTheDepositLowersTheBalanceAndMarksTheOrderPaid()
        {
            // The balance is read first, so the assertion compares a difference and doesn't rely
            // on the seeded 500 being untouched.
            decimal before = Deposit(Payer);
            var answer = PayFromDeposit(711000001, "100", 711000501);

            Assert.True((bool)answer["Result"], answer.ToString());
            // On success, Message carries the payment number instead of a text.
            Assert.Equal("DD11000001", (string)answer["Message"]);
            Assert.Equal(before - 100m, Deposit(Payer));
            // PaymentState 3, and a later Check that refuses even 1 as already paid, both show the
            // order flipped to paid.
            Assert.Equal(3, PaymentState(711000001));
            Assert.Equal("订单已付款", (string)Check(711000001, "1")["Message"]);
        }

        [Fact]
        public void DepositPaymentAboveTheBalanceIsRefusedAndChangesNothing()
        {
            decimal before = Deposit(Payer);
            // 800 is more than the deposit holds: the seed has 500, possibly already lowered by
            // 100 in the other deposit test.
            var answer = PayFromDeposit(711000003, "800", 711000502);

            Assert.False((bool)answer["Result"]);
            Assert.Equal("支付失败", (string)answer["Message"]);
            // The unchanged balance and PaymentState 1 show that the refused payment wrote
            // nothing.
            Assert.Equal(before, Deposit(Payer));
            Assert.Equal(1, PaymentState(711000003));
        }

        [Fact]
        public void ConfirmingADepositPaymentAboveTheBalanceIsRefusedAndLeavesTheDeposit()
        {
            const string customer = "c1100000-0000-0000-0000-000000000006";   // deposit 20.00, slip 711000606 pays 50.00 from it
            // Confirm names only the slip; the customer id above is used only to read the deposit
            // back.
            var confirmed = TestEnv.Json(TestEnv.Get(Service + "Confirm?dbkey={0}&proceedsId={1}&sysUserId={2}&userType=1",
                TestEnv.DbName, 711000606, TestEnv.ManufacturerId));

            Assert.False((bool)confirmed["Result"]);
            Assert.Equal("预存款余额不足", (string)confirmed["Message"]);
            // A deposit still at 20 shows the confirmation stopped before debiting anything.
            Assert.Equal(20m, Deposit(customer));
        }

        [Fact]
        public void CustomerSeesTheManufacturersBankAccountsInUseOnly()
        {
            var accounts = (JArray)TestEnv.Json(TestEnv.Get(Service + "GetBankAccountDataList?dbkey={0}&customerId={1}", TestEnv.DbName, Payer));
            // Only the account numbers are compared, so the order of the returned array doesn't
            // matter.
            var numbers = accounts.Select(a => (string)a["BankAccount"]).ToList();

            // 6222000000001101 is seed account 711001, which is in use; the second number must be
            // filtered out.
            Assert.Contains("6222000000001101", numbers);
            Assert.DoesNotContain("6227000000001102", numbers);
        }

        [Fact]
        public void CustomerBankInfoIsSavedAndReadBack()
        {
            // SaveBankInfo and GetBankInfo take mId and no dbkey, unlike the other calls here.
            var saved = TestEnv.Json(TestEnv.Get(Service + "SaveBankInfo?mId={0}&customerId={1}&bankAccount={2}&bankAccountName={3}&bankName={4}",
                TestEnv.ManufacturerId, Recharger, "6222000011119999", "新开户名", "新银行"));
            var read = TestEnv.Json(TestEnv.Get(Service + "GetBankInfo?mId={0}&customerId={1}", TestEnv.ManufacturerId, Recharger))["ReturnObj"];
            // An id absent from the seed must produce the customer-not-found message.
            var unknown = TestEnv.Json(TestEnv.Get(Service + "GetBankInfo?mId={0}&customerId={1}", TestEnv.ManufacturerId, "c1100000-0000-0000-0000-0000000000ff"));

            Assert.Equal("保存成功", (string)saved["Message"]);
            Assert.Equal("6222000011119999", (string)read["BankAccount"]);
            Assert.Equal("新开户名", (string)read["BankAccountName"]);
            Assert.Equal("新银行", (string)read["BankName"]);
            Assert.Equal("客户不存在", (string)unknown["Message"]);
        }

        [Fact]
        public void RechargeSlipIsRecordedAndWaitsForTheManufacturer()
        {
            // Ticks / 10000 is milliseconds and % 100000 keeps 0 to 99999, so a clock ending in
            // 12345 ms gives id 711612345.
            long payId = 711600000 + System.DateTime.Now.Ticks / 10000 % 100000;   // the slip's id, new in every run
            // addProceedsData answers the new payment number as plain text; bankAccount is the id
            // of a manufacturer account, 711001, not its number.
            string paymentNo = TestEnv.Get(Service + "addProceedsData?dbkey={0}&customerId={1}&bankAccount={2}&LogTime={3}&money={4}&ManufacturersId={5}&payId={6}&remark={7}",
                TestEnv.DbName, Recharger, 711001, "2019-06-20", "300", TestEnv.ManufacturerId, payId, "转账充值").Trim();
            // Single fails the test unless exactly one slip has this payId.
            var slip = ((JArray)TestEnv.Json(TestEnv.Get(Service + "GetProcessDetail?dbkey={0}&ProceedsDataId={1}", TestEnv.DbName, payId))).Single();

            Assert.NotEqual("", paymentNo);
            Assert.Equal(paymentNo, (string)slip["PaymentNo"]);
            Assert.Equal(300m, (decimal)slip["Money"]);
            // The slip shows the account it was paid into, resolved from id 711001 to its number.
            Assert.Equal("6222000000001101", (string)slip["BankAccountData"][0]["BankAccount"]);
            Assert.Equal(0m, Deposit(Recharger)); // not checked yet: the deposit is unchanged
        }

        static JArray Recharges(string customerId)
        {
            // The repeated {0} fills both mid and affidataId with the manufacturer id; only the
            // first page of ten is read.
            return (JArray)TestEnv.Json(TestEnv.Get(Service + "GetRechargeDepositRecord?mid={0}&affidataId={0}&customerId={1}&pageSize=10&pageIndex=1",
                TestEnv.ManufacturerId, customerId))["ReturnObj"];
        }

        [Fact]
        public void ConfirmedRechargeRaisesTheDepositByItsAmount()
        {
            const string customer = "c1100000-0000-0000-0000-000000000004";   // deposit 100.00
            // flag=add records a recharge of 37 into manufacturer account 711001 for the customer,
            // entered by the manufacturer as sysUserId.
            var added = TestEnv.Json(TestEnv.Get(Service + "UpdateProceedsData?dbkey={0}&sysUserId={1}&customerId={2}&bankaccountId={3}&ProceedsInfo=1&LogTime=&money=37&ManufacturersId={1}&remak={4}&flag=add",
                TestEnv.DbName, TestEnv.ManufacturerId, customer, 711001, "充值"));
            Assert.True((bool)added["Result"], added.ToString());
            Assert.Equal(100m, Deposit(customer)); // the balance changes at confirmation
            // The slip id comes from the recharge history, and Single assumes this customer has no
            // other slip.
            var confirmed = TestEnv.Json(TestEnv.Get(Service + "Confirm?dbkey={0}&proceedsId={1}&sysUserId={2}&userType=1",
                TestEnv.DbName, (string)Recharges(customer).Single()["Id"], TestEnv.ManufacturerId));

            Assert.True((bool)confirmed["Result"], confirmed.ToString());
            // 100 seeded + 37 confirmed = 137.
            Assert.Equal(137m, Deposit(customer));
        }

        [Fact]
        public void BuyersOwnRechargeSlipIsListedInItsRechargeHistory()
        {
            const string buyer = "c1100000-0000-0000-0000-000000000005";
            // Same millisecond-based id as the earlier recharge test but in the 711700000 to
            // 711799999 range, so the two tests' slips never share an id.
            long payId = 711700000 + System.DateTime.Now.Ticks / 10000 % 100000;
            string paymentNo = TestEnv.Get(Service + "addProceedsData?dbkey={0}&customerId={1}&bankAccount={2}&LogTime={3}&money={4}&ManufacturersId={5}&payId={6}&remark={7}",
                TestEnv.DbName, buyer, 711001, "2019-06-21", "45", TestEnv.ManufacturerId, payId, "转账充值").Trim();

            Assert.NotEqual("", paymentNo);
            // The history must list exactly this one slip and no other recharge rows.
            Assert.Equal(new[] { paymentNo }, Recharges(buyer).Select(r => (string)r["PaymentNo"]).ToArray());
        }

        [Fact]
        public void OverpaymentMovesToTheDepositOnce()
        {
            const string customer = "c1100000-0000-0000-0000-000000000003";   // order 711000005 (100.00) paid 150.00
            // The same URL is sent twice to check that the second call doesn't move the
            // overpayment again.
            string call = Service + "UpdateProceeds?dbkey={0}&orderId={1}&sysUserId={2}&userType=1&bussType=";
            var first = TestEnv.Json(TestEnv.Get(call, TestEnv.DbName, 711000005, TestEnv.ManufacturerId));
            var second = TestEnv.Json(TestEnv.Get(call, TestEnv.DbName, 711000005, TestEnv.ManufacturerId));

            Assert.True((bool)first["Result"], first.ToString());
            Assert.True((bool)second["Result"], second.ToString());
            // The second call still succeeds, with an empty message.
            Assert.Equal("", (string)second["Message"]);
            // 150 paid minus 100 due leaves 50 in the deposit after both calls, so the excess was
            // credited once.
            Assert.Equal(50m, Deposit(customer));
        }
    }
}
