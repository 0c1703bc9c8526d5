/*
 * Exposes stored promotion rule rows to callers as Model.PromotionRuleData objects, with long Ids,
 * by forwarding every operation to one DAL.PromotionRuleData instance. Writes and deletes can run
 * inside a SqlTransaction that the caller supplies and finishes. Save picks Update or Add from
 * what Exists reports. Reads return DataTables or go through DataTableToList, which turns column
 * text into integers, decimals, booleans and strings. GetPageData links the virtual paged GetList
 * with that conversion and the DAL's count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.DAL;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
    /// <summary>
    /// PromotionRuleData
    /// </summary>
	public class PromotionRuleData
	{
		/// <summary>
		/// Fixed after construction, so all calls on one instance share this DAL object.
		/// </summary>
		private readonly BraveRel.DAL.PromotionRuleData dal;

        public PromotionRuleData()
		{
			dal = new BraveRel.DAL.PromotionRuleData();
		}
        /// <summary>
        /// Passes dbName to the DAL without looking at it.
        /// </summary>
        public PromotionRuleData(string dbName)
        {
            dal = new BraveRel.DAL.PromotionRuleData(dbName);
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// This overload has no transaction parameter, so it runs outside any transaction the
        /// caller holds.
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.PromotionRuleData model)
        {
            // Forwards to the virtual Save(model, tran) with null, so one override governs both
            // Save overloads.
            return Save(model, null);
        }
        public virtual bool Save(BraveRel.Model.PromotionRuleData model, SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. An unset Id of 0 goes to Add unless a row with Id 0 exists. Overriding
            // the virtual Exists, Update or Add changes the branch.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                return Add(model, tran);
            }
        }

        /// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.PromotionRuleData model)
		{
			// Goes straight to the DAL, so an override of Add(model, tran) leaves this overload
			// unchanged; the other single-argument write and delete methods work the same way.
			return dal.Add(model);
		}
        public virtual bool Add(BraveRel.Model.PromotionRuleData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.PromotionRuleData model)
		{
			return dal.Update(model);
		}
        public virtual bool Update(BraveRel.Model.PromotionRuleData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings are forwarded without inspection in this layer.
            return dal.Update(setAttSql, where);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			return dal.Delete(Id);
		}
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids is handed over as a single unparsed string.
			return dal.DeleteList(ids );
		}
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.PromotionRuleData GetModel(long Id)
		{

            return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.PromotionRuleData GetModel(string strWhere)
        {
            // All rows matching strWhere are converted before the first is taken. An empty result
            // returns null.
            List<Model.PromotionRuleData> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}


        public virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames,strWhere, orderBy);
        }
        /// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<Model.PromotionRuleData> GetModelList()
        {
            // Bypasses the virtual GetList, so overriding GetList(string) affects GetAllList but
            // not this method.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.PromotionRuleData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.PromotionRuleData> GetModelList(int top,string fileNames, string strWhere, string orderBy)
        {
            // Every column DataTableToList reads must be present in the returned table, or the
            // lookup by name throws ArgumentException.
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.PromotionRuleData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.PromotionRuleData> DataTableToList(DataTable dt)
        {
            List<Model.PromotionRuleData> modelList = new List<Model.PromotionRuleData>();
            // Rows is read without a null check, so dt must not be null.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.PromotionRuleData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Model.PromotionRuleData();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // Empty text from a NULL column skips the parse and leaves Id at 0. A
                        // value that long.Parse rejects throws and stops the whole conversion.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["PromotionId"].ToString() != "")
                    {
                        model.PromotionId = long.Parse(dt.Rows[n]["PromotionId"].ToString());
                    }
                    if (dt.Rows[n]["PromotionRule"].ToString() != "")
                    {
                        // int.Parse fails on text with a fractional part, such as "2.0", which
                        // would end the conversion.
                        model.PromotionRule = int.Parse(dt.Rows[n]["PromotionRule"].ToString());
                    }
                    if (dt.Rows[n]["Condition"].ToString() != "")
                    {
                        // decimal.Parse uses the current culture for both the decimal separator
                        // and the text DataRow produced, so "12.50" is read back as 12.50 when the
                        // culture is unchanged.
                        model.Condition = decimal.Parse(dt.Rows[n]["Condition"].ToString());
                    }
                    if (dt.Rows[n]["Privilege"].ToString() != "")
                    {
                        model.Privilege = decimal.Parse(dt.Rows[n]["Privilege"].ToString());
                    }
                    // Gifts is copied as text, so a NULL value becomes an empty string.
                    model.Gifts = dt.Rows[n]["Gifts"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" or "true" in any casing sets true. Any other non-empty text, for
                        // example "0" or "False", sets false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["SpeciesCount"].ToString() != "")
                    {
                        model.SpeciesCount = decimal.Parse(dt.Rows[n]["SpeciesCount"].ToString());
                    }

                    // The list keeps the DAL's row order.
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
            // Uses the virtual GetList(string), so an override of it changes this result too.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<Model.PromotionRuleData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<Model.PromotionRuleData> pdPageData = new PageData<Model.PromotionRuleData>();
            int Counts = 0;
            // Both GetList and DataTableToList are virtual here, so overrides change the page
            // contents. Counts is set by the DAL, and its initial 0 is never read.
            DataTable dtResult = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<Model.PromotionRuleData> list = DataTableToList(dtResult);
            foreach (Model.PromotionRuleData dm in list)
            {
                // Relies on PageData creating its Items collection, and adds the rows in order.
                pdPageData.Items.Add(dm);
            }
            // The count shown is the DAL's out value, not Items.Count.
            pdPageData.RecordCount = Counts;
            return pdPageData;
        }
    }
}
