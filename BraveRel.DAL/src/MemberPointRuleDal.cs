/*
 * Reads member point rule rows from the MemberPointRule table, and can do so inside a caller's SQL
 * transaction. GetList builds a select with an optional raw WHERE fragment and maps the first
 * result table to models. GetModel(Id, trans) uses GetList when a transaction is supplied and
 * otherwise falls back to the inherited GetModel(Id). IsShowFlashSale ignores its arguments, sets
 * threshold to 0 and returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class MemberPointRuleDal : MemberPointRule
    {
        /// <summary>
        /// Holds the key passed to the base constructor; it stays empty when the parameterless
        /// constructor is used.
        /// </summary>
        private string _dbName;
        public MemberPointRuleDal()
        {
            _dbName = "";
        }
        public MemberPointRuleDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 判断是否显示
        /// </summary>
        /// <param name="threshold">阈值</param>
        /// <returns></returns>
        public bool IsShowFlashSale(Guid manuId, Guid quarazoId, Guid customerId, out int threshold, SqlTransaction trans = null)
        {
            threshold = 0;
            return true;
        }


        /// <summary>
        /// 获取(事务)
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public IList<Model.MemberPointRule> GetList(string strWhere, SqlTransaction tran)
        {
            IList<Model.MemberPointRule> list = new List<Model.MemberPointRule>();

            try
            {
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM MemberPointRule ");
                // A null strWhere throws here, and the catch below then turns that into an empty
                // list.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                list = DataTableHelper.DataTableToList<Model.MemberPointRule>(QueryTran(strSql.ToString(), tran).Tables[0]);
            }
            catch (Exception ex)
            {
                // The exception is reported and then swallowed, so callers get an empty list
                // rather than an error.
                ExceptionHandler.HandleException(ex);
            }

            return list;
        }


        public Model.MemberPointRule GetModel(long Id, SqlTransaction trans)
        {
            // Without a transaction the query runs through the inherited non-transactional
            // GetModel.
            if (trans == null)
            {
                return GetModel(Id);
            }
            // The query is on the numeric Id; with Id 42 the fragment is "Id=42", and the first
            // match is returned.
            IList<Model.MemberPointRule> list = GetList(string.Format("Id={0}", Id), trans);
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }
    }
}
