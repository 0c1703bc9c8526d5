using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class SalesRecordDal : SalesRecord
    {
        /// <summary>
        /// Adds nothing to SalesRecord; constructors forward to the base, optionally passing a
        /// database key.
        /// </summary>
        public SalesRecordDal() : base() { }
        public SalesRecordDal(string dbKey) : base(dbKey) { }
    }
}
