/*
 * Data-access class for DistributionLibrary. It only stores the database name and passes it to the
 * base constructor. The parameterless form stores an empty name.
 */
using BraveRel.Model;
using BraveRel.DAL;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    public class DistributionLibraryDal : DistributionLibrary
    {
        private string _dbName;

        public DistributionLibraryDal()
        {
            _dbName = "";
        }

        public DistributionLibraryDal(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
        }

    }
}
