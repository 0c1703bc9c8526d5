/*
 * Business-layer type for product attributions that adds only a stored database name and a DAL
 * object to its model base; the constructor used decides whether both get a database name.
 */
using BraveRel.Model;
using BraveRel.DAL;

namespace BraveRel.BLL
{
	public class ProductAttributionBll : ProductAttribution
	{
        private string _dbName;
        private ProductAttributionDal productattrDal;

        public ProductAttributionBll() {
            _dbName = "";
            productattrDal = new ProductAttributionDal();
        }

        public ProductAttributionBll(string dbName) : base(dbName) {
            _dbName = dbName;
            productattrDal = new ProductAttributionDal(dbName);
        }
	}
}
