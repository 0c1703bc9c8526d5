/*
 * Result row pairing a customer's name and code with a decimal deposit balance.
 */
namespace BraveRel.Model.OpenModel
{
    public class CustomerDepositResponse
    {
        //客户名称
        public string CustomerName { get; set; }
        //客户代码
        public string CustomerCode { get; set; }
        //预存余额
        public decimal Deposit { get; set; }
    }
}
