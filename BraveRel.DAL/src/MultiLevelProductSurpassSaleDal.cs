/*
 * Switches the surpass-sale flag on and off for a customer's products given as a comma-separated
 * id list. Switching on adds one flagged row per id through the inherited Add; switching off
 * deletes the customer's rows for those ids. Both convert each id with Transform.TransInt64.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{   
	/// <summary>
	/// 多级代理商产品超实销信息表 MultiLevelProductSurpassSaleInfo
	/// </summary>
	public class MultiLevelProductSurpassSaleDal:MultiLevelProductSurpassSale
	{
        string _dbName;
		
        #region 基础方法扩展
        /// <summary>
        /// 构造函数
        /// </summary>
        public MultiLevelProductSurpassSaleDal()
                {
                    _dbName="";
                }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbkey">数据操作库键名</param>
        public MultiLevelProductSurpassSaleDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }
        #endregion  
        
        #region 方法
        #region 方法=操作=ud
        /// <summary>
        /// 开启超实销
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool OnSurpassSaleProduct(Guid quarazoDataId, string ids)
        {
            if (string.IsNullOrEmpty(ids) || ids.Split(',').Length == 0)
                return false;

            string[] arr_ids = ids.Split(',');
            foreach (string id in arr_ids)
            {
                // No lookup comes before Add, unlike OnAutoSoldoutProduct, which skips ids already
                // flagged; each Add runs on its own, outside any transaction.
                this.Add(new Model.MultiLevelProductSurpassSale() { CustomerId = quarazoDataId, ManuProductId = Transform.TransInt64(id), IsSurpassSale = true });
            }
            return true;
        }

        /// <summary>
        /// 关闭超实销
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool OffSurpassSaleProduct(Guid quarazoDataId, string ids)
        {
            // A null ids becomes an empty string, and each piece goes through
            // Transform.TransInt64, so only the numeric results go into the IN list.
            string safeIds = string.Join(",", (ids ?? "").Split(',').Select(id => Transform.TransInt64(id)));
            DeleteByWhere(string.Format("CustomerId='{0}' and [ManuProductId] IN ({1}) ", quarazoDataId, safeIds));
            // Returns true whatever DeleteByWhere reports.
            return true;
        }
        #endregion
        #endregion
    }
}
