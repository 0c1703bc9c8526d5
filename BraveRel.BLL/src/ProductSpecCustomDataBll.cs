/*
 * Business-layer wrapper that adds nothing to the inherited ProductSpecCustomData; it only
 * forwards an optional database name.
 */
namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类ProductSpecCustomDataBll (商品自定义规格)
    /// </summary>
    public class ProductSpecCustomDataBll : ProductSpecCustomData
    {
        public ProductSpecCustomDataBll()
            : base()
        {
        }

        public ProductSpecCustomDataBll(string dbName)
            : base(dbName)
        {
        }
    }
}
