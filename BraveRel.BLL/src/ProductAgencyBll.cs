/*
 * Agency product queries. Each method builds a ProductDataDal on the stored database name, runs a
 * paged or filtered query and turns the resulting DataTables into model lists with
 * DataTableHelper. The two gain methods get three tables at once and return them as products,
 * attachments and specs, in that order. The other two return one product list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 经销商商品业务处理类
    /// </summary>
    public class ProductAgencyBll
    {
        private string _dbName;
        ProductDataDal productDal;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProductAgencyBll()
        {
            _dbName = "";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProductAgencyBll(string dbName)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// 获取商品列表 定义经销商最近似更新的商品。
        /// </summary>
        public Tuple<List<Model.ProductData>, List<Model.AttachmentData>, List<Model.ProductSpecData>> GetListProduct_AgencyGain(Guid quarazoDataId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            productDal = new ProductDataDal(_dbName);
            // Counts is an out parameter, so the DAL has assigned it by the time this returns,
            // even when the tuple is null.
            Tuple<DataTable, DataTable, DataTable> tupleData = productDal.GetListProduct_AgencyGain(quarazoDataId, wheres, orderBy, pageSize, pageIndex, out Counts);
            // A null tuple yields null, not a tuple of empty lists; otherwise Item1, Item2 and
            // Item3 become the product, attachment and spec lists.
            if (tupleData != null)
            {
                return Tuple.Create(DataTableHelper.DataTableToList<Model.ProductData>(tupleData.Item1), DataTableHelper.DataTableToList<Model.AttachmentData>(tupleData.Item2), DataTableHelper.DataTableToList<Model.ProductSpecData>(tupleData.Item3));
            }
            return null;
        }

        /// <summary>
        /// 获取商品列表 定义经销商最近错误 更新的商品。
        /// </summary>
        public Tuple<List<Model.ProductData>, List<Model.AttachmentData>, List<Model.ProductSpecData>> GetListProc_Product_AgencyErrorGain(Guid quarazoDataId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            productDal = new ProductDataDal(_dbName);

            Tuple<DataTable, DataTable, DataTable> tupleData = productDal.GetListProc_Product_AgencyErrorGain(quarazoDataId, wheres, orderBy, pageSize, pageIndex, out Counts);
            // Same null handling and table order as GetListProduct_AgencyGain.
            if (tupleData != null)
            {
                return Tuple.Create(DataTableHelper.DataTableToList<Model.ProductData>(tupleData.Item1), DataTableHelper.DataTableToList<Model.AttachmentData>(tupleData.Item2), DataTableHelper.DataTableToList<Model.ProductSpecData>(tupleData.Item3));
            }
            return null;
        }

        /// <summary>
        /// 获取商品列表 经销商获取价格
        /// </summary>
        public IList<Model.ProductData> Proc_ProductPrice_AgencyGain(Guid customerId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            productDal = new ProductDataDal(_dbName);
            // No null check here: the DAL's table goes straight to DataTableToList.
            return DataTableHelper.DataTableToList<Model.ProductData>(productDal.Proc_ProductPrice_AgencyGain(customerId, wheres, orderBy, pageSize, pageIndex, out Counts));
        }

        /// <summary>
        /// 获取商品超出销量
        /// </summary>
        public IList<Model.ProductData> GetProductSurpassSale(List<long> productidList)
        {
            productDal = new ProductDataDal(_dbName);
            // The id list is handed to the DAL as given.
            return DataTableHelper.DataTableToList<Model.ProductData>(productDal.GetProductSurpassSale(productidList));
        }
        
    }
}
