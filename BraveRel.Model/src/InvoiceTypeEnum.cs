/*
 * Numbers the invoice kinds; ImageSearchDeposit is an alias that shares value 3 with 搜图充值.
 */
namespace BraveRel.Model
{
    /// <summary>
    /// 开票类型
    /// </summary>
    public enum InvoiceTypeEnum
    {
        电商服务费 = 1,
        短信充值 = 2,
        搜图充值 = 3,
        ImageSearchDeposit = 3
    }
}
