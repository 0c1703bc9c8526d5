/*
 * Adds a lookup of the highest ShopLabel.OrderIndex matching the caller's filter through the base
 * GetIntMax, and remembers the key.
 */
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class ShopLabelDal : ShopLabel
    {
        private string _dbname = string.Empty;
        public ShopLabelDal() : base() { }
        public ShopLabelDal(string dbkey) : base(dbkey) { _dbname = dbkey; }
        public int GetOrderIndexMax(string wheres)
        {
            return GetIntMax("ShopLabel", "OrderIndex", wheres);
        }
    }
}
