/*
 * Business-layer pass-through that hands a Guid and a product list to its DAL for insert or delete
 * and reports whether the DAL succeeded.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;

namespace BraveRel.BLL
{
    public class ProductAgencyErrorGainBll : ProductAgencyErrorGain
    {
        private string _dbName;
        private ProductAgencyErrorGainDal productagencyerrorgainDal;

        public ProductAgencyErrorGainBll() {
            _dbName = "";
            productagencyerrorgainDal = new ProductAgencyErrorGainDal();
        }

        /// <summary>
        /// dbName goes to the model base as well as to the DAL; the parameterless constructor uses
        /// the DAL's default constructor instead.
        /// </summary>
        public ProductAgencyErrorGainBll(string dbName) : base(dbName) {
            _dbName = dbName;
            productagencyerrorgainDal = new ProductAgencyErrorGainDal(dbName);
        }

        public ReturnData Insert(Guid quarazoDataId, IList<BraveRel.Model.ProductData> productList) {
            // Message is not changed after this, so it keeps the failure text even when Result is
            // true; only Result carries the outcome.
            ReturnData result = new ReturnData() { Result = false, Message = "添加失败，刷新重试" };
            ReturnData dalResult = productagencyerrorgainDal.Insert(quarazoDataId, productList);
            result.Result = dalResult.Result;
            return result;
        }

        public ReturnData Delete(Guid quarazoDataId, IList<BraveRel.Model.ProductData> productList) {
            ReturnData result = new ReturnData() { Result = false, Message = "删除失败，刷新重试" };
            ReturnData dalResult = productagencyerrorgainDal.Delete(quarazoDataId, productList);
            result.Result = dalResult.Result;
            return result;
        }

    }
}
