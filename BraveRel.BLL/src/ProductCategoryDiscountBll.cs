/*
 * A business-layer wrapper for product category discounts whose only operation, DeleteAndAdd,
 * passes the list straight to ProductCategoryDiscountDal, which is built with the instance's
 * database name.
 */
using System.Collections.Generic;
using LitJson;
using System.Transactions;

using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类ProductCategoryDiscount 的摘要说明。
	/// </summary>
	public class ProductCategoryDiscountBll:ProductCategoryDiscount
	{
        private string _dbName;
        ProductCategoryDiscountDal _dal;
        public ProductCategoryDiscountBll()
		{
            _dbName = "";
            this._dal = new ProductCategoryDiscountDal();
		}

		public ProductCategoryDiscountBll(string dbName):base(dbName)
		{
            _dbName = dbName;
            this._dal = new ProductCategoryDiscountDal(dbName);
		}


        public bool DeleteAndAdd(List<Model.ProductCategoryDiscount> list)
        {
            // Returns the data layer's result unchanged; the list is not checked here.
            return _dal.DeleteAndAdd(list);
        }
    }
}
