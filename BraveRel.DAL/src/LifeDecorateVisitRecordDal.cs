/*
 * Records a visit to a decoration. It looks up the visiting customer and builds a visit record
 * with a new random Id and the current time. ManufacturersId is taken from the customer's ParentId
 * and Account from the customer's account. If no customer is found, nothing is written.
 */
using System;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using Newtonsoft.Json;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:LifeDecorateVisitRecord
    /// </summary>
    public partial class LifeDecorateVisitRecordDal : LifeDecorateVisitRecord
    {
        private CustomerDataDal customerDal;
        private string _dbName;
        public LifeDecorateVisitRecordDal()
            : base()
        {
            _dbName = "";
        }

        public LifeDecorateVisitRecordDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }
        /// <summary>
        /// 浏览量增加
        /// </summary>
        public bool AddRecord(Guid customerId,long decorateId,int source)
        {
            // The customer lookup uses the same database key as this object.
            customerDal = new CustomerDataDal(_dbName);
            BraveRel.Model.CustomerData customer = customerDal.GetModel(customerId);
            // An unknown customerId returns false without inserting anything.
            if(customer !=null)
            {
                BraveRel.Model.LifeDecorateVisitRecord item = new BraveRel.Model.LifeDecorateVisitRecord()
                {
                    Id = GetRandomId.CreateModelId(),
                    ManufacturersId = customer.ParentId,
                    CustomerId = customerId,
                    DecorateId = decorateId,
                    Account = customer.Account,
                    Remark = "",
                    VisitSource = source,
                    VisitTime = DateTime.Now
                };
                // The method's result is exactly the result of the insert.
                return Add(item);
            }
            return false;
        }
	}
}
