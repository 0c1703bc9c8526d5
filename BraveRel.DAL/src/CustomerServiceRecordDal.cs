using System;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:客户服务记录表
    /// </summary>
    public class CustomerServiceRecordDal : CustomerServiceRecord
    {
        private string _dbName;
        public CustomerServiceRecordDal()
            : base()
        {
            _dbName = string.Empty;
        }

        public CustomerServiceRecordDal(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
        }

        #region 客户关心
        /// <summary>
        /// 查询未读客户服务数量
        /// </summary>
        /// <param name="where">条件语句</param>
        /// <returns></returns>
        public int GetNotReadCount(string where)
        {
            string sqlStr = string.Format("SELECT COUNT(0) FROM CustomerServiceRecord WHERE Release=1 AND [IsRead]=0 and {0}", where);

            return Transform.TransInt32(GetSingle(sqlStr).ToString());
        }




        /// <summary>
        /// 获得客户服务商品列表
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页显示数量</param>
        /// <param name="pageIndex">页码索引</param>
        /// <param name="Counts">返回数量</param>
        /// <returns>数据表</returns>
        public DataTable GetCustomerServiceShopList(
            string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);

                DataTable result = GetListByPager("View_CustomerServiceShopList", "*"
                    , strWhere, orderBy, pageSize, pageIndex, out Counts);

                return result;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion


    }
}
