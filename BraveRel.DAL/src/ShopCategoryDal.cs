/*
 * Adds a lookup of the highest ShopCategory.OrderIndex matching the caller's filter through the
 * base GetIntMax, and remembers the key.
 */
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class ShopCategoryDal : ShopCategory
    {
        private string _dbname = string.Empty;

        public ShopCategoryDal() : base() { }
        public ShopCategoryDal(string dbkey) : base(dbkey) { _dbname = dbkey; }
        public int GetOrderIndexMax(string wheres)
        {
            return GetIntMax("ShopCategory", "OrderIndex", wheres);
        }
    }
}
