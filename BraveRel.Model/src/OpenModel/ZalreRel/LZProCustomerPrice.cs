/*
 * Carries one decimal price keyed by distributor, product and customer codes, alongside a numeric
 * TempId.
 */
namespace BraveRel.Model.OpenModel.ZalreRel
{
    public class LZProCustomerPrice
    {
        public long TempId { get; set; }

        public string DistributorCode { get; set; }

        public string ProductCode { get; set; }

        public string CustomerCode { get; set; }

        public decimal Price { get; set; }
    }
}
