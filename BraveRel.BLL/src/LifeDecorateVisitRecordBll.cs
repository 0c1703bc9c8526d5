/*
 * Business-layer class that extends the LifeDecorateVisitRecord model and passes visit-record
 * inserts to a LifeDecorateVisitRecordDal created in each constructor.
 */
using System;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    public class LifeDecorateVisitRecordBll : LifeDecorateVisitRecord
    {
        private string _dbName;
        private LifeDecorateVisitRecordDal lifeRecordDal;
        public LifeDecorateVisitRecordBll()
        {
            _dbName = "";
            lifeRecordDal = new LifeDecorateVisitRecordDal();
        }
        public LifeDecorateVisitRecordBll(string dbName)
            : base(dbName)
        {
            this._dbName = dbName;
            lifeRecordDal = new LifeDecorateVisitRecordDal(dbName);
        }
        /// <summary>
        /// Hands the customer, decoration and source values to the data-access AddRecord unchanged
        /// and returns its boolean result, with no checks of its own.
        /// </summary>
        public bool AddRecord(Guid customerId, long decorateId, int source)
        {
            return lifeRecordDal.AddRecord(customerId, decorateId, source);
        }
    }
}
