/*
 * Returns a user's column layout for a table as JSON, and falls back to the table's default
 * columns when the user has none saved.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;

namespace BraveRel.BLL
{
    /// <summary>
    /// TableColumnUse
    /// </summary>
    public class TableColumnUseBll : TableColumnUse
    {
        private readonly TableColumnUseDal dal = new TableColumnUseDal();


        /// <summary>
        /// 获表格字段排序和且是否显示Json数据（数据不存在:以模型表格字段Json数据返回）
        /// </summary>
        public string GetColumnJson(string userId, string tableId,bool isoption=false)
        {
            // When isoption is true, the IsShow filter is dropped and hidden columns are included.
            string strWhere = isoption?"": " and IsShow='true'";
            string json;
            // Single quotes are doubled so each id stays inside its quoted literal, and null
            // becomes an empty string.
            string safeUserId = (userId ?? "").Replace("'", "''");
            string safeTableId = (tableId ?? "").Replace("'", "''");
            List<BraveRel.Model.TableColumnUse> columnUseList = new TableColumnUseBll().GetModelList(string.Format("AccountId='{0}' and tableId='{1}' {2}  Order by SortNumber ", safeUserId, safeTableId,strWhere));//表头信息
            // With no rows for this user, the table-level columns are serialized instead, using
            // the same IsShow filter and SortNumber order.
            if (columnUseList == null || (columnUseList != null && columnUseList.Count == 0))
            {
                json = Comm.JsonHelper.DCToJson(new TableColumnBll().GetModelList(string.Format("tableId='{0}' {1} Order by SortNumber ", safeTableId,strWhere)));
            }
            else
            {
                json = Comm.JsonHelper.DCToJson(columnUseList);
            }
            return json;
        }

    }
}
