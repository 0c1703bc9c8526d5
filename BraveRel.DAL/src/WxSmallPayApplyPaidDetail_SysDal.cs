/*
 * Reads the View_WxSmallPayApply_Manufacturers view for settlement data. GetListByView returns one
 * page of all columns with a total count, and GetMoneyData returns only settlement state and
 * amount per row. Caller-supplied where clauses go through SQLHelper.whereSQLFilterKeyWord before
 * use.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 小程序支付审核表
    /// </summary>
    public class WxSmallPayApplyPaidDetail_SysDal : WxSmallPayApplyPaidDetail_Sys
    {
        public WxSmallPayApplyPaidDetail_SysDal()
        {
        }

        /// <summary>
        /// 根据条件获取分页数据
        /// </summary>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return NewBaseDal.GetListByPager("View_WxSmallPayApply_Manufacturers", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                // On any failure the error is logged, Counts is set to 0 and null is returned, so
                // callers must check for null rather than for an empty table.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取金额数据
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public List<Model.WxSmallPayApplyPaidDetail_Sys> GetMoneyData(string wheres)
        {
            List<Model.WxSmallPayApplyPaidDetail_Sys> itemlist = new List<Model.WxSmallPayApplyPaidDetail_Sys>();
            StringBuilder strSql = new StringBuilder("SELECT [SettlementState],[SettlementAmount] FROM [View_WxSmallPayApply_Manufacturers]");
            // A null or empty condition reads every row of the view.
            if (!string.IsNullOrEmpty(wheres)) {
                strSql.AppendFormat(" WHERE {0}", SQLHelper.whereSQLFilterKeyWord(wheres));
            }
            DataTable dt = NewBaseDal.Query(strSql.ToString()).Tables[0];
            int count = dt.Rows.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    Model.WxSmallPayApplyPaidDetail_Sys item = new Model.WxSmallPayApplyPaidDetail_Sys();
                    // A database null reads back as an empty string and leaves the model's
                    // default. Other text goes through int.Parse and decimal.Parse, whose
                    // exceptions are not caught here. Example: three rows, one with no amount,
                    // give three items, that one keeping the default amount.
                    if (dt.Rows[i]["SettlementState"].ToString() != "")
                    {
                        item.SettlementState = int.Parse(dt.Rows[i]["SettlementState"].ToString());
                    }
                    if (dt.Rows[i]["SettlementAmount"].ToString() != "")
                    {
                        item.SettlementAmount = decimal.Parse(dt.Rows[i]["SettlementAmount"].ToString());
                    }
                    itemlist.Add(item);
                }
            }
            return itemlist;
        }
    }
}
