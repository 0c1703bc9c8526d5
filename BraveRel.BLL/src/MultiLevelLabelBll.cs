/*
 * Wraps label sorting for the price system: each constructor creates the label data-access object
 * on the default or named database, and UpdateSort forwards the manufacturer label id and customer
 * id to it and returns its result.
 */
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;
using System.Data.SqlClient;
using System;

namespace BraveRel.BLL
{
    /// <summary>
    /// 价格体系标签关系Bll
    /// </summary>
    public class MultiLevelLabelBll : MultiLevelLabel
    {
        private readonly MultiLevelLabelDal dal;

        public MultiLevelLabelBll():base()
        {
            this.dal = new MultiLevelLabelDal();
        }
        public MultiLevelLabelBll(string dbName) : base(dbName)
        {
            this.dal = new MultiLevelLabelDal(dbName);
        }

        /// <summary>
        /// 更新排序值，把新增数据的排序值随临排到最前面
        /// </summary>
        /// <param name="manuLabelId">厂家标签ID</param>
        /// <returns></returns>
        public bool UpdateSort(long manuLabelId, Guid customerId)
        {
            return dal.UpdateSort(manuLabelId, customerId);
        }
    }
}
