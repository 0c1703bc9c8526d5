/*
 * Business-layer wrapper for AlipayLog_Sys rows, which are keyed by a Guid Id. All reads, writes
 * and deletes go to a single DAL.AlipayLog_Sys created by the one parameterless constructor, and
 * any SqlTransaction argument is passed straight through. Save decides between update and insert
 * after checking for the row within the same transaction. Query methods return either raw
 * DataTables or models that DataTableToList builds column by column. The members are virtual, and
 * Save, GetModel(string), GetAllList and GetPageData call other virtual members, so a subclass
 * override changes those as well.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类AlipayLog_Sys ///
    /// </summary>
    public class AlipayLog_Sys
    {
        /// <summary>
        /// The DAL object that every method calls. It is readonly and assigned only in the
        /// constructor.
        /// </summary>
        private readonly BraveRel.DAL.AlipayLog_Sys dal;
        /// <summary>
        /// The only constructor, with no dbName overload, so this class always uses the DAL's
        /// parameterless constructor.
        /// </summary>
        public AlipayLog_Sys()
        {
            dal = new DAL.AlipayLog_Sys();
        }

        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在记录 ///
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加或更新一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Save(Model.AlipayLog_Sys model)
        {
            // Delegates with a null transaction, so the check and the write run without a
            // caller-supplied transaction.
            return Save(model, null);
        }

        /// <summary>
        /// 增加或更新一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Save(Model.AlipayLog_Sys model, SqlTransaction tran)
        {
            // Upsert keyed on Id: an existing Id updates the row, otherwise a new one is added. The
            // existence check is given tran too, so it sees rows written earlier in that
            // transaction.
            if (Exists(model.Id, tran))
            {
                // The Update overload used here is the virtual model-based one, so an override of
                // it also governs Save.
                return Update(model, tran);
            }
            return Add(model, tran);
        }
        /// <summary>
        /// 增加一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        public virtual bool Add(Model.AlipayLog_Sys model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Add(Model.AlipayLog_Sys model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        public virtual bool Update(Model.AlipayLog_Sys model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Update(Model.AlipayLog_Sys model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据 ///
        /// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="where"></param>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据 ///
        /// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据 
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据 
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据 ///
        /// </summary>
        /// <param name="ids">ID列表</param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除数据 ///
        /// </summary>
        /// <param name="ids">ID列表</param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }/// <summary>
         /// 删除数据 ///
         /// </summary>
         /// <param name="where"></param>
         /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 删除数据 ///
        /// </summary>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体 ///
        /// </summary>
        public virtual Model.AlipayLog_Sys GetModel(Guid Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体 ///
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual Model.AlipayLog_Sys GetModel(string strWhere)
        {
            // Returns the first converted row in DAL order, or null when the filter matches
            // nothing; all matching rows are still converted before the others are dropped.
            List<Model.AlipayLog_Sys> ls = GetModelList(strWhere);
            if (ls.Count > 0)
                return ls[0];
            return null;
        }

        /// <summary>
        /// 获得数据列表 ///
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得前几行数据 ///
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.AlipayLog_Sys> GetModelList()
        {
            // Asks the DAL directly for every row with an empty filter, bypassing the virtual
            // GetList(string).
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.AlipayLog_Sys> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<Model.AlipayLog_Sys> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Every column DataTableToList reads, from Id through CreateTime, has to appear in
            // fileNames. DataRow's string indexer throws ArgumentException for a column the table
            // does not contain.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.AlipayLog_Sys> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is the total the DAL writes to its out parameter, independent of how many
            // models are returned.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<Model.AlipayLog_Sys> DataTableToList(DataTable dt)
        {
            // Produces one model per row, in table order; a table with no rows gives an empty
            // list. dt must be non-null, because dt.Rows.Count is read immediately.
            List<Model.AlipayLog_Sys> modelList = new List<Model.AlipayLog_Sys>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.AlipayLog_Sys model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Model.AlipayLog_Sys();
                    // The Guid, long, decimal and DateTime columns are parsed only when their text
                    // is non-empty. DBNull converts to "", so a null cell leaves the model's
                    // default in place. Unparseable text makes the matching Parse call throw and
                    // ends the whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // Text columns are copied directly, so a DBNull value becomes an empty string
                    // rather than null.
                    model.Buyer_email = dt.Rows[n]["Buyer_email"].ToString();
                    model.OrderNo = dt.Rows[n]["OrderNo"].ToString();
                    if (dt.Rows[n]["ProceedsId"].ToString() != "")
                    {
                        model.ProceedsId = long.Parse(dt.Rows[n]["ProceedsId"].ToString());
                    }
                    if (dt.Rows[n]["Buyer_pay_amount"].ToString() != "")
                    {
                        // Both conversions use the current culture and keep the decimal's scale.
                        // Example: a Buyer_pay_amount cell holding 99.90 becomes "99.90" and then
                        // 99.90m.
                        model.Buyer_pay_amount = decimal.Parse(dt.Rows[n]["Buyer_pay_amount"].ToString());
                    }
                    model.Out_trade_no = dt.Rows[n]["Out_trade_no"].ToString();
                    if (dt.Rows[n]["Total_amount"].ToString() != "")
                    {
                        model.Total_amount = decimal.Parse(dt.Rows[n]["Total_amount"].ToString());
                    }
                    model.Trade_no = dt.Rows[n]["Trade_no"].ToString();
                    if (dt.Rows[n]["LogDate"].ToString() != "")
                    {
                        // LogDate and CreateTime go through the current culture's general date
                        // format and back, so each keeps whole seconds but loses any fraction:
                        // 23:59:59.999 returns as 23:59:59.
                        model.LogDate = DateTime.Parse(dt.Rows[n]["LogDate"].ToString());
                    }
                    model.Msg = dt.Rows[n]["Msg"].ToString();
                    model.Code = dt.Rows[n]["Code"].ToString();
                    model.Total_fee = dt.Rows[n]["Total_fee"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }

                    modelList.Add(model);
                }
            }
            return modelList;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Calls the virtual GetList(string) with an empty filter, so an override of GetList
            // applies here.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表 ///
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表 ///
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据
        /// </summary>
        /// <returns></returns>
        public virtual PageData<Model.AlipayLog_Sys> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Items receives only the converted rows of the requested page, and RecordCount
            // receives the count the DAL reported through the out argument, which overwrites the
            // initial zero.
            PageData<Model.AlipayLog_Sys> pageData = new PageData<Model.AlipayLog_Sys>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (var item in DataTableToList(dt))
            {
                pageData.Items.Add(item);
            }
            pageData.RecordCount = Counts;
            return pageData;
        }
        #endregion  BasicMethod
    }
}
