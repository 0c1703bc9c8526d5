/*
 * Reads return bill detail rows through ReturnBillDetailDal, converts the returned DataTable into
 * ReturnBillDetail models, and fills each model's ProductFullName from its product and spec names.
 * The order-existence check is passed straight to the same DAL object, which either constructor
 * creates, with or without the database name.
 */
using System.Collections.Generic;
using System.Data;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 退货清单详情表
    /// </summary>
    public class ReturnBillDetailBll : ReturnBillDetail
    {
        /// <summary>
        /// 数据库名称
        /// </summary>
        private string _dbName;
        /// <summary>
        /// 数据操作对象
        /// </summary>
        private ReturnBillDetailDal _dal;

        /// <summary>
        /// 构造器
        /// </summary>
        public ReturnBillDetailBll()
        {
            // The parameterless constructor leaves the database name empty and builds the DAL with
            // its own parameterless constructor.
            _dbName = string.Empty;
            _dal = new ReturnBillDetailDal();
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dbName">数据库连接字符串</param>
        public ReturnBillDetailBll(string dbName)
            : base(dbName)
        {
            // The same name is passed to the base class, stored here and given to the DAL, so all
            // three receive one value.
            _dbName = dbName;
            _dal = new ReturnBillDetailDal(dbName);
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="top">读取记录数（0表示读取全部数据）</param>
        /// <param name="fileNames">字段名（默认为* 表示全部）</param>
        /// <param name="strWhere">查询条件（默认为空）</param>
        /// <param name="orderBy">排序条件（字段+正反序）</param>
        /// <returns></returns>
        public IList<Model.ReturnBillDetail> GetDetailInfo(int top, string fileNames, string strWhere,
            string orderBy)
        {
            // Starting from an empty list means a null or empty table returns an empty list rather
            // than null, and the loop below then runs zero times.
            IList<Model.ReturnBillDetail> retDetailList = new List<Model.ReturnBillDetail>();

            DataTable retDetailInfo = _dal.GetDetailInfo(top, fileNames, strWhere, orderBy);
            if (retDetailInfo != null && retDetailInfo.Rows.Count > 0)
            {
                retDetailList = DataTableHelper.DataTableToList<Model.ReturnBillDetail>(retDetailInfo);
            }

            foreach (var p in retDetailList)
            {
                // The spec name is wrapped in 【】 and appended only when present: ProductName
                // "Bolt" with SpecsName "M6" gives "Bolt【M6】", while a null or empty SpecsName
                // gives just "Bolt".
                var pfullName = string.IsNullOrEmpty(p.SpecsName)
                    ? string.Empty
                    : "【" + p.SpecsName + "】";
                p.ProductFullName = p.ProductName + pfullName;
            }

            return retDetailList;
        }

        /// <summary>
        /// 验证退货单订单是否存在
        /// </summary>
        /// <param name="orderId">订单编号</param>
        /// <returns>对象记录是否存在</returns>
        public bool VilidateReturnBillOrder(long orderId)
        {
            return _dal.VilidateReturnBillOrder(orderId);
        }
    }
}
