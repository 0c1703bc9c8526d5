/*
 * Thin business layer over SupplierProductCustomItemDataDal for a supplier product's custom items.
 * The constructor chooses the DAL's default or named connection, and both methods forward to it
 * unchanged.
 */
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data.SqlClient;
using BraveRel.DAL;
using BraveRel.WeixinSDK.Entities;

namespace BraveRel.BLL
{
    /// <summary>
    /// 产品自定义项目 业务逻辑类SupplierProductCustomItemDataBll 的摘要说明。
    /// </summary>
    public class SupplierProductCustomItemDataBll : SupplierProductCustomItemData
    {
        /// <summary>
        /// 自定义字段数据操作对象
        /// </summary>
        SupplierProductCustomItemDataDal dal;

        /// <summary>
        /// 构造函数  
        /// </summary>
        public SupplierProductCustomItemDataBll()
        {
            dal = new SupplierProductCustomItemDataDal();
        }

        /// <summary>
        /// 连接其他数据库
        /// </summary>
        /// <param name="dbName">数据库连接层连接标识</param>
        public SupplierProductCustomItemDataBll(string dbName)
            : base(dbName)
        {
            dal = new SupplierProductCustomItemDataDal(dbName);
        }


        /// <summary>
        /// 保存自定义参数列表
        /// </summary>
        public bool DeleteAndAdd(List<Model.SupplierProductCustomItemData> list, long productId)
        {
            // Hands the list and the product id to the DAL's DeleteAndAdd and returns its result.
            return dal.DeleteAndAdd(list, productId);
        }

        /// <summary>
        /// 操作SQL语句
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int ExecuteSql(string sql)
        {
            // The SQL text reaches the DAL exactly as given, and the returned integer is the
            // DAL's.
            return dal.ExecuteSql(sql);
        }
        
    }
}
