/*
 * Tests a manufacturer's customer calls across two web services: searching the customer list,
 * reading one customer, updating contact details, deleting one customer or a batch, and reading a
 * seller's level prices when distribution is switched on. Customers and Customer read state back
 * after each change. Deletes are tried with a user who lacks the power; the single delete is then
 * repeated with the manufacturer's own id, which succeeds. Changed and Doomed each belong to a
 * single changing test, so the other tests' lists stay stable.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 15, a manufacturer's customers (WelleLixWebService.asmx, UDenwebCustomrOrderService.asmx). Rows of its own:
    /// tests/data/BraveRelDemo/15_customers.sql (丙十五甲 (Beijing, 2019-02-01) and 丙十五乙 (Shanghai, 2019-03-01) for the list,
    /// 改资料十五 for the update, 待删十五 for the delete; all direct customers of the seed manufacturer, level 普通客户).
    /// </summary>
    public class Jobs15_CustomersTests
    {
        const string Changed = "c1500000-0000-0000-0000-000000000003";
        const string Doomed = "c1500000-0000-0000-0000-000000000004";
        const string Staff = "22222222-2222-2222-2222-222222222222"; // base seed staff, no powers

        static JArray Customers(string search)
        {
            // SeachName matches part of a customer name, so 丙十五 finds both list customers.
            string body = TestEnv.Get("/WelleLixWebService.asmx/GetCustomerList?dbkey={0}&ManufacturersId={1}&StaffId=&isManu=false&SeachName={2}&isContainDisLevel=true",
                TestEnv.DbName, TestEnv.ManufacturerId, search);
            // An empty body means no match and becomes an empty array instead of being parsed.
            return body.Trim().Length == 0 ? new JArray() : (JArray)TestEnv.Json(body);
        }

        static JToken Customer(string id)
        {
            return TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetCustomer?dbkey={0}&customerId={1}", TestEnv.DbName, id));
        }

        [Fact]
        public void ManufacturerFindsItsCustomersNewestFirstWithLevelAndRegion()
        {
            var list = Customers("丙十五");

            // Newest first: the customer created later comes before the earlier one.
            Assert.Equal(new[] { "丙十五乙", "丙十五甲" }, list.Select(c => (string)c["CustomerName"]).ToArray());
            Assert.Equal("普通客户", (string)list[1]["CustomerLevel"]);
            // Address joins the province, city and district names.
            Assert.Equal("上海市上海市黄浦区", (string)list[0]["Address"]);
        }

        [Fact]
        public void CustomerDetailNamesItsLevelStaffAndRegion()
        {
            var c = Customer("c1500000-0000-0000-0000-000000000001");

            Assert.Equal("丙十五甲", (string)c["CustomerName"]);
            Assert.Equal("普通客户", (string)c["CustomerLevel"]);
            Assert.Equal("李四", (string)c["StaffName"]);
            // AreaValue holds only the district name, unlike Address in the list.
            Assert.Equal("东城区", (string)c["AreaValue"]);
        }

        [Fact]
        public void ContactDetailsAreChangedButNotToAnotherCustomersPhone()
        {
            // 13900001501 already belongs to another customer, so this update answers the text
            // False.
            string taken = TestEnv.Get("/UDenwebCustomrOrderService.asmx/UpdateCustomer?dbkey={0}&customerId={1}&address=&linkphone={2}&remark=&fax=&bank=&bankAccountName=&bankAccount=&InvcoidTitle=&TaxNumber=&LinkmanName=&QQ=&Email=&Position=&CompanyPhone=&flag=3",
                TestEnv.DbName, Changed, "13900001501").Trim();
            // A free phone is used here, together with a new address and contact name.
            string changed = TestEnv.Get("/UDenwebCustomrOrderService.asmx/UpdateCustomer?dbkey={0}&customerId={1}&address={2}&linkphone={3}&remark=&fax=&bank=&bankAccountName=&bankAccount=&InvcoidTitle=&TaxNumber=&LinkmanName={4}&QQ=&Email=&Position=&CompanyPhone=&flag=3",
                TestEnv.DbName, Changed, "北京市东城区新址十五号", "13900001599", "郑新").Trim();
            var c = Customer(Changed);

            Assert.Equal("False", taken);
            Assert.Equal("True", changed);
            Assert.Equal("郑新", (string)c["LinkmanName"]);
            Assert.Equal("13900001599", (string)c["LinkmanPhone"]);
            Assert.Equal("北京市东城区新址十五号", (string)c["Address"]);
            // the new phone signs in to this customer's account only (no other customer's sign-in takes it)
            var byPhone = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/Loginck?userName={0}&passWord={1}&mid={2}&islogoBefore=false&isStaff=false&userId=",
                "13900001599", "cust123", TestEnv.ManufacturerId));
            // Signing in with the new phone must list only this customer's account, cust1503.
            Assert.Equal(new[] { "cust1503" }, byPhone["ReturnObj"].Select(a => (string)a["Account"]).ToArray());
        }

        [Fact]
        public void DeletingACustomerNeedsThePowerAndRemovesItFromTheList()
        {
            // The staff user lacks the power, so the customer must still be in the list
            // afterwards.
            var refused = TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/DeleteCustomer?dbkey={0}&customerId={1}&sysUserId={2}", TestEnv.DbName, Doomed, Staff));
            Assert.Equal("没有该操作权限", (string)refused["Message"]);
            Assert.Single(Customers("待删十五"));

            // The manufacturer's own id as sysUserId has the power to delete.
            var deleted = TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/DeleteCustomer?dbkey={0}&customerId={1}&sysUserId={2}", TestEnv.DbName, Doomed, TestEnv.ManufacturerId));
            Assert.True((bool)deleted["Result"], deleted.ToString());
            Assert.Empty(Customers("待删十五"));
        }

        [Fact]
        public void EditedCustomerSignsInAsACustomerAndMayNotDeleteCustomers()
        {
            // UpdateCustomer files the sign-in row of c15..05 (none before); it must carry the customer type, not the manufacturer's
            string edited = TestEnv.Get("/UDenwebCustomrOrderService.asmx/UpdateCustomer?dbkey={0}&customerId={1}&address={2}&linkphone={3}&remark=&fax=&bank=&bankAccountName=&bankAccount=&InvcoidTitle=&TaxNumber=&LinkmanName=&QQ=&Email=&Position=&CompanyPhone=&flag=3",
                TestEnv.DbName, "c1500000-0000-0000-0000-000000000005", "北京市东城区新址十五号之五", "13900001505").Trim();
            // The edited customer acts as sysUserId; its refused batch delete shows its new
            // sign-in row carries no manufacturer powers.
            var refused = TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/BathDelete?cids={0}&mid={1}&sysUserId={2}",
                "c1500000-0000-0000-0000-000000000006", TestEnv.ManufacturerId, "c1500000-0000-0000-0000-000000000005"));

            Assert.Equal("True", edited);
            Assert.Equal("没有该操作权限", (string)refused["Message"]);
            // One match for 留存十五 must remain after the refused batch delete.
            Assert.Single(Customers("留存十五"));
        }

        [Fact]
        public void SellerWithDistributionSwitchedOnSeesItsDistributionLevelsInAProductsLevelPrices()
        {
            // seller c15..f1 has DistributionCommission switched on and levels 普通十五 and 分销十五 (LevelCode distribution)
            var levels = (JArray)TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetProductLevelInfo?dbkey={0}&pid=1001&LevelId=&ManufacturersId={1}",
                TestEnv.DbName, "c1500000-0000-0000-0000-0000000000f1"));

            // Both of the seller's levels are listed, the plain level before the distribution one.
            Assert.Equal(new[] { "普通十五", "分销十五" }, levels.Select(l => (string)l["LevelName"]).ToArray());
        }
    }
}
