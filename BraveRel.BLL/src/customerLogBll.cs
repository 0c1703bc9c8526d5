/*
 * Business wrapper for customer logs that adds no operations of its own; its constructors only
 * choose the database key used by the base class and by the DAL.customerLog instance held in Dal.
 */
using BraveRel.Model;
using BraveRel.DAL;

namespace BraveRel.BLL
{
    public class customerLogBll : customerLog
    {
        private BraveRel.DAL.customerLog Dal;
        private string _dbName;

        public customerLogBll()
        {
            _dbName = "";
            Dal = new BraveRel.DAL.customerLog();
        }

        public customerLogBll(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
            Dal = new BraveRel.DAL.customerLog(_dbName);
        }
        
    }
}
