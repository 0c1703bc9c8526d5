/*
 * Business layer for customer assignment records. The count of unread assignments is passed to a
 * CustomerAssignmentRecordDal, while the read check and the mark-as-read update use Exists and
 * Update from the base class, with where clauses built from the customer id.
 */
using System;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.DAL;

namespace BraveRel.BLL
{
    /// <summary>
    /// 客户分配记录表
    /// </summary>
    public class CustomerAssignmentRecordBll : CustomerAssignmentRecord
    {
        private string _dbName;
        private BraveRel.DAL.CustomerAssignmentRecordDal Dal;

        public CustomerAssignmentRecordBll()
        {
            _dbName = "";
            Dal = new BraveRel.DAL.CustomerAssignmentRecordDal();
        }

        public CustomerAssignmentRecordBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            Dal = new BraveRel.DAL.CustomerAssignmentRecordDal(dbName);
        }

        public int GetNotReadAssignmentCustomerCount(Guid affidataId, string cusWhere)
        {
            return Dal.GetNotReadAssignmentCustomerCount(affidataId,cusWhere);
        }

        public bool IsNotReadAssignmentCustomer(Guid cusId)
        {
            // True when a row with this Id still has IsRead = 0.
            return Exists(string.Format(" Id = '{0}' and IsRead = 0 ", cusId));
        }

        public bool UpdateRead(Guid cusId)
        {
            // Sets IsRead to 1 on the row whose Id equals cusId and returns the result of the base
            // Update.
            return Update(" IsRead = 1 "," Id = '"+cusId+"'");
        }
        
    }
}
