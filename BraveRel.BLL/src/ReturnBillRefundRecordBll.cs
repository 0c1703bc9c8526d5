/*
 * Loads refund records for return bills through ReturnBillRefundRecordDal and turns the resulting
 * DataTable into ReturnBillRefundRecord models. The order-based existence check goes straight to
 * the same DAL object, which the constructor builds with or without a database name.
 */
using System.Collections.Generic;
using System.Data;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 退款记录
    /// </summary>
    public class ReturnBillRefundRecordBll : ReturnBillRefundRecord
    {
        /// <summary>
        /// 数据库名称
        /// </summary>
        private string _dbName;
        /// <summary>
        /// 数据操作对象
        /// </summary>
        private ReturnBillRefundRecordDal _dal;

        /// <summary>
        /// 构造器
        /// </summary>
        public ReturnBillRefundRecordBll()
        {
            // With no database name, the name stays empty and the DAL is built with its own
            // parameterless constructor.
            _dbName = string.Empty;
            _dal = new ReturnBillRefundRecordDal();
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dbName">数据库连接字符串</param>
        public ReturnBillRefundRecordBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new ReturnBillRefundRecordDal(dbName);
        }

        /// <summary>
        /// 获取退款记录列表
        /// </summary>
        /// <param name="top">读取记录数（0表示读取全部数据）</param>
        /// <param name="fileNames">字段名（默认为* 表示全部）</param>
        /// <param name="strWhere">查询条件（默认为空）</param>
        /// <param name="orderBy">排序条件（字段+正反序）</param>
        /// <returns></returns>
        public IList<Model.ReturnBillRefundRecord> GetRefundRecordInfo(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable retRet = _dal.GetRefundRecordInfo(top, fileNames, strWhere, orderBy);
            // A null table or one with no rows gives a new empty list, so callers get an empty
            // list instead of null when nothing matches.
            if (retRet != null && retRet.Rows.Count > 0)
            {
                return DataTableHelper.DataTableToList<Model.ReturnBillRefundRecord>(retRet);
            }
            else
            {
                return new List<Model.ReturnBillRefundRecord>();
            }
        }

        /// <summary>
        /// 根据订单编号判断该退款记录是否已经存在
        /// </summary>
        /// <param name="lOrderId">订单编号</param>
        /// <returns></returns>
        public bool ExistsByOrderId(long lOrderId)
        {
            // The answer comes straight from the DAL for the given order ID, with no further
            // checks here.
            return _dal.ExistsByOrderId(lOrderId);
        }
    }
}
