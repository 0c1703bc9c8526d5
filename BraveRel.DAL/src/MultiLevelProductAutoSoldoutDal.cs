/*
 * Turns automatic sold-out on and off for a customer's products given as a comma-separated id
 * list. Switching on loads the customer's rows already flagged for those ids and adds a flagged
 * row only for ids not found there; switching off deletes the customer's rows for the ids whatever
 * their flag. Both methods convert each id with Transform.TransInt64 before it is written into SQL
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{   
	/// <summary>
	/// 多级代理商产品自动下架信息表 MultiLevelProductAutoSoldoutInfo
	/// </summary>
	public class MultiLevelProductAutoSoldoutDal:MultiLevelProductAutoSoldout
	{
        string _dbName;
		
        #region 基础方法扩展
        /// <summary>
        /// 构造函数
        /// </summary>
        public MultiLevelProductAutoSoldoutDal()
                {
                    _dbName="";
                }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbkey">数据操作库键名</param>
        public MultiLevelProductAutoSoldoutDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }
        #endregion
        
        #region 方法

        #region 方法=操作=UD
        /// <summary>
        /// 开启自动下架
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool OnAutoSoldoutProduct(Guid quarazoDataId,string ids)
        {
            if (string.IsNullOrEmpty(ids) || ids.Split(',').Length == 0)
                return false;

            string[] arr_ids = ids.Split(',');
            // The IN list is rebuilt from the Transform.TransInt64 results, so it holds numbers
            // rather than the caller's raw text.
            string safeIds = string.Join(",", arr_ids.Select(id => Transform.TransInt64(id)));
            IList<Model.MultiLevelProductAutoSoldout> list = DataTableHelper.DataTableToList<Model.MultiLevelProductAutoSoldout>(GetList(string.Format("CustomerId='{0}' and IsAutoSoldout=1 and [ManuProductId] IN ({1}) ", quarazoDataId, safeIds)));
            foreach (string id in arr_ids)
            {
                // Only rows with IsAutoSoldout = 1 were loaded, so an id whose row exists with the
                // flag off also gets a new flagged row; each Add runs on its own, outside any
                // transaction.
                if (list.Where(ol => ol.ManuProductId == Transform.TransInt64(id)).Count() <= 0)
                {
                    this.Add(new Model.MultiLevelProductAutoSoldout() {CustomerId= quarazoDataId, ManuProductId = Transform.TransInt64(id), IsAutoSoldout = true});
                }
            }
            return true;
        }

        /// <summary>
        /// 关闭自动下架
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool OffAutoSoldoutProduct(Guid quarazoDataId,string ids)
        {
            string safeIds = string.Join(",", (ids ?? "").Split(',').Select(id => Transform.TransInt64(id)));
            DeleteByWhere(string.Format("CustomerId='{0}' and [ManuProductId] IN ({1}) ", quarazoDataId,safeIds));
            // The result of DeleteByWhere is not read, so true is returned even when no row
            // matched.
            return true;
        }
        #endregion
        #endregion     	
	}
}
