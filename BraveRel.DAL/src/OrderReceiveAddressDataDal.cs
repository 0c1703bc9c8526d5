/*
 * Reads OrderReceiveAddressData rows through QueryTran on a caller-supplied transaction. GetModel
 * by id builds an "Id=n" filter. GetModel by filter maps GetList's table through DataTableHelper
 * and returns the first row; a missed lookup yields a new empty model rather than null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:OrderReceiveAddressData
    /// </summary>
    public class OrderReceiveAddressDataDal : OrderReceiveAddressData
    {
        /// <summary>
        /// Holds the key given to the constructor, or an empty string with the parameterless one.
        /// </summary>
        private string _dbName;
        public OrderReceiveAddressDataDal()
        {
            _dbName = "";
        }

        public OrderReceiveAddressDataDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 获得数据实体
        /// </summary>
        public BraveRel.Model.OrderReceiveAddressData GetModel(long receiveAddressId, SqlTransaction tran)
        {
            return GetModel(string.Format("Id={0}", receiveAddressId), tran);
        }

        public BraveRel.Model.OrderReceiveAddressData GetModel(string where, SqlTransaction tran)
        {
            IList<BraveRel.Model.OrderReceiveAddressData> list = DataTableHelper.DataTableToList<BraveRel.Model.OrderReceiveAddressData>(GetList(where, tran));
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            else
            {
                // Callers never get null here, so a missing address must be detected from the
                // model's field values.
                return new BraveRel.Model.OrderReceiveAddressData();
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetList(string strWhere, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM OrderReceiveAddressData ");
                // A blank or whitespace-only filter selects every address; on failure the method
                // returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                return QueryTran(strSql.ToString(), tran).Tables[0];
            }
            catch (Exception es)
            {
                ExceptionHandler.HandleException(es);

                return null;
            }
        }
    }
}
