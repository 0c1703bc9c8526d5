using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// Adds nothing to SecondPageFloorDraft except keeping the constructor's key, or an empty
    /// string by default.
    /// </summary>
    public class SecondPageFloorDraftDal : SecondPageFloorDraft
    {
        private string _dbName;
        public SecondPageFloorDraftDal() : base() { _dbName = ""; }
        public SecondPageFloorDraftDal(string dbKey) : base(dbKey) { _dbName = dbKey; }

    }
}
