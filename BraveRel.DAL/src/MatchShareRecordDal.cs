/*
 * Data-access subclass of MatchShareRecord that keeps the database key it was built with, or an
 * empty string by default.
 */
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class MatchShareRecordDal : MatchShareRecord
    {
        private string _dbName;
        public MatchShareRecordDal()
        {
            _dbName = "";
        }

        public MatchShareRecordDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }
    }
}
