/*
 * Switches automatic delisting on low stock on or off for a customer's products. Each constructor
 * creates the matching data-access object on the default or named database. Both methods forward
 * the customer id and the id string to it unchanged and return its result.
 */
using BraveRel.DAL;
using BraveRel.Model;
using System;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// 库存不足自动下架的多级商品表业务处理类
    /// </summary>
    public class MultiLevelProductAutoSoldoutBll : MultiLevelProductAutoSoldout
    {
        private string _dbName = "";
        private readonly MultiLevelProductAutoSoldoutDal multilevelproductautosoldoutDal;
        public MultiLevelProductAutoSoldoutBll() : base()
        {
            this.multilevelproductautosoldoutDal = new MultiLevelProductAutoSoldoutDal();
        }
        public MultiLevelProductAutoSoldoutBll(string dbName) : base(dbName)
        {
            _dbName = dbName;
            this.multilevelproductautosoldoutDal = new MultiLevelProductAutoSoldoutDal(dbName);
        }

        /// <summary>
        /// 开启库存不足商品自动下架
        /// </summary>
        /// <param name="quarazoDataId">当前客户ID</param>
        /// <param name="ids">厂家商品表Id数组</param>
        /// <returns></returns>
        public bool OnAutoSoldoutProduct(Guid quarazoDataId, string ids)
        {
            // ids is passed on as given, with no parsing or filtering here, so its format is
            // whatever the data-access method expects.
            return multilevelproductautosoldoutDal.OnAutoSoldoutProduct(quarazoDataId, ids);
        }

        /// <summary>
        /// 关闭库存不足商品自动下架
        /// </summary>
        /// <param name="quarazoDataId">当前客户ID</param>
        /// <param name="ids">厂家商品Id</param>
        /// <returns></returns>
        public bool OffAutoSoldoutProduct(Guid quarazoDataId, string ids)
        {
            // Mirrors the method above but calls the data-access switch-off method instead.
            return multilevelproductautosoldoutDal.OffAutoSoldoutProduct(quarazoDataId, ids);
        }
    }
}
