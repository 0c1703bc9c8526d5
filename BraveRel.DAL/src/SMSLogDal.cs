/*
 * Adds nothing to SMSLog; constructors pass through an optional database name.
 */
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class SMSLogDal : SMSLog
    {
        public SMSLogDal() : base() { }
        public SMSLogDal(string dbname) : base(dbname) { }
    }
}
