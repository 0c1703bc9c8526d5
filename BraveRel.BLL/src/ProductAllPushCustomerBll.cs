/*
 * Business-layer pass-through that fetches push-customer records for a Guid from its DAL, one for
 * ordinary pushing and one for fast pushing, using a DAL built by whichever constructor ran.
 */
using System;

using BraveRel.Model;
using BraveRel.DAL;

namespace BraveRel.BLL
{
	public class ProductAllPushCustomerBll : ProductAllPushCustomer
	{
        private string _dbName;
        private ProductAllPushCustomerDal productallpushcustomerDal;

        public ProductAllPushCustomerBll() {
            _dbName = "";
            productallpushcustomerDal = new ProductAllPushCustomerDal();
        }

        /// <summary>
        /// dbName goes to both the model base and the DAL.
        /// </summary>
        public ProductAllPushCustomerBll(string dbName) : base(dbName) {
            _dbName = dbName;
            productallpushcustomerDal = new ProductAllPushCustomerDal(dbName);
        }

        /// <summary>
        /// Returns the DAL result unchanged. quarazoDataId is not checked here.
        /// </summary>
        public BraveRel.Model.ProductAllPushCustomer GetPushingModel(Guid quarazoDataId) {
            return productallpushcustomerDal.GetPushingModel(quarazoDataId);
        }

        /// <summary>
        /// Like GetPushingModel, returns the DAL's fast-push record as it comes, with no checks.
        /// </summary>
        public BraveRel.Model.ProductAllPushCustomer GetFastPushModel(Guid quarazoDataId) {
            return productallpushcustomerDal.GetFastPushModel(quarazoDataId);
        }
	}
}
