/*
 * Pairs the SMS log model with an SMSLogDal built for the same database name, or the default one
 * when none is given.
 */
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.DAL;
namespace BraveRel.BLL
{
    public class SMSLogBll : SMSLog
    {
        private SMSLogDal smslogDal;
        public SMSLogBll() : base()
        {
            smslogDal = new SMSLogDal();
        }
        public SMSLogBll(string dbName)
            : base(dbName)
        {
            smslogDal = new SMSLogDal(dbName);
        }
    }
}
