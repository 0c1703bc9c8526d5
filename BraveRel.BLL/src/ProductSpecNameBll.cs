/*
 * Adds no behaviour to the inherited ProductSpecName; the second constructor only forwards the
 * database name to it.
 */
namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类ProductSpecNameBll (商品规格名)
    /// </summary>
    public class ProductSpecNameBll : ProductSpecName
    {
        public ProductSpecNameBll()
            : base()
        {
        }

        public ProductSpecNameBll(string dbName)
            : base(dbName)
        {
        }
    }
}
