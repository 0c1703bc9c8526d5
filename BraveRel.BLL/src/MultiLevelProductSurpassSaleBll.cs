/*
 * Switches on or off the automatic delisting of a customer's products once their sales value
 * passes a limit. Each constructor creates the matching data-access object on the default or named
 * database. Both methods forward the customer id and the id string to it unchanged and return its
 * result.
 */
using BraveRel.DAL;
using BraveRel.Model;
using System;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// 销售值超过99999自动下架表业务处理类
    /// </summary>
    public class MultiLevelProductSurpassSaleBll : MultiLevelProductSurpassSale
    {
        private string _dbName = "";
        private readonly MultiLevelProductSurpassSaleDal multilevelproductsurpasssaleDal;
        public MultiLevelProductSurpassSaleBll() : base()
        {
            this.multilevelproductsurpasssaleDal = new MultiLevelProductSurpassSaleDal();
        }
        public MultiLevelProductSurpassSaleBll(string dbName) : base(dbName)
        {
            _dbName = dbName;
            this.multilevelproductsurpasssaleDal = new MultiLevelProductSurpassSaleDal(dbName);
        }

        /// <summary>
        /// 开启销售值超过99999自动下架
        /// </summary>
        /// <param name="quarazoDataId">当前客户ID</param>
        /// <param name="ids">厂家商品表Id数组</param>
        /// <returns></returns>
        public bool OnSurpassSaleProduct(Guid quarazoDataId, string ids)
        {
            // ids is passed on as given, with no parsing or filtering here, so its format is
            // whatever the data-access method expects.
            return multilevelproductsurpasssaleDal.OnSurpassSaleProduct(quarazoDataId, ids);
        }

        /// <summary>
        /// 关闭销售值超过99999自动下架
        /// </summary>
        /// <param name="quarazoDataId">当前客户ID</param>
        /// <param name="ids">厂家商品Id</param>
        /// <returns></returns>
        public bool OffSurpassSaleProduct(Guid quarazoDataId, string ids)
        {
            // Mirrors the method above but calls the data-access switch-off method instead.
            return multilevelproductsurpasssaleDal.OffSurpassSaleProduct(quarazoDataId, ids);
        }
    }
}
