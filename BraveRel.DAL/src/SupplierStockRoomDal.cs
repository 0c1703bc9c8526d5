/*
 * Supplier stock room accessor that only passes a database name to its SupplierStockRoom base and
 * stores it.
 */
namespace BraveRel.DAL
{
    public class SupplierStockRoomDal:SupplierStockRoom
    {
        private string _dbName = "";
        public SupplierStockRoomDal() { }

        public SupplierStockRoomDal(string dbName) : base(dbName)
        {
            _dbName = dbName;
        }
    }
}
