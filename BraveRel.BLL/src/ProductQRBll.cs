/*
 * Business-layer wrapper that hands batch creation of product QR entries, for given product ids,
 * agency ids and a manufacturer, to a data-access object bound to the chosen database key.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.BLL
{
    using System.Data.SqlClient;
    using BraveRel.Comm;
    using BraveRel.DAL;
    using BraveRel.Model;

    public class ProductQRBll : ProductQR
    {
        private string _dbName;
        private ProductQRDal dal;

        public ProductQRBll()
        {
            this._dbName = "";
            this.dal = new ProductQRDal();
        }

        public ProductQRBll(string dbkey)
            : base(dbkey)
        {
            this._dbName = dbkey;
            this.dal = new ProductQRDal(dbkey);
        }

        /// <summary>
        /// Returns the data layer's result unchanged; the lists are not checked here.
        /// </summary>
        public bool BatchAddProductQR(List<long> productIdList, List<Guid> agencyIdList, Guid manufacturersId)
        {
            return dal.BatchAddProductQR(productIdList, agencyIdList, manufacturersId);
        }
    }
}
