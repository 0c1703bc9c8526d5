/*
 * One entry of LiveNumberInfo's product list: a decimal order quantity, a sort index, and an id
 * with its text twin.
 */
namespace BraveRel.Model
{
    public class LiveNumberProduct
    {

        public long ProductId { get; set; }
        public string ProductIdStr
        {
            get { return ProductId.ToString(); }
        }
        //订单数量
        public decimal ProductOrderQty { get; set; }
        //排序
        public int OrderIndex { get; set; }
    }
}
