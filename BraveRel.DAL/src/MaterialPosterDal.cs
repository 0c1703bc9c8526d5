/*
 * Data-access subclass of MaterialPoster that passes an optional database name to its base and
 * keeps it, empty by default.
 */
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class MaterialPosterDal : MaterialPoster
    {
        private string _dbName;
        public MaterialPosterDal()
            : base()
        {
            _dbName = "";
        }
        public MaterialPosterDal(string dbname)
            : base(dbname)
        {
            _dbName = dbname;
        }
    }
}
