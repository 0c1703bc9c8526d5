/*
 * Gives callers model-level access to stored promotion rows. Every operation is handed to the one
 * DAL.PromotionData object held in dal, and the DataTables it returns are turned into
 * Model.PromotionData lists. Writes and deletes pass straight through, with an optional
 * SqlTransaction that the caller owns and must commit or roll back. Save chooses between Add and
 * Update by asking Exists first. Reads come back either as raw DataTables or through
 * DataTableToList, which parses each column's text into typed properties. GetPageData combines the
 * virtual paged GetList, the conversion, and the row count the DAL reports.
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
    /// PromotionData
    /// </summary>
	public class PromotionData
	{
		/// <summary>
		/// Set once by whichever constructor runs and never replaced, so every method of one
		/// instance works through the same DAL object.
		/// </summary>
		private readonly BraveRel.DAL.PromotionData dal;

        public PromotionData()
		{
			dal = new BraveRel.DAL.PromotionData();
		}
        /// <summary>
        /// dbName goes to the DAL constructor unchanged; this layer neither reads nor checks it.
        /// </summary>
        public PromotionData(string dbName)
        {
            dal = new BraveRel.DAL.PromotionData(dbName);
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// Unlike Exists(long, tran), this overload takes no transaction, so it cannot join one the
        /// caller has open. The where text is handed over as is.
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.PromotionData model)
        {
            // Routes through the virtual Save(model, tran) with a null transaction, so an override
            // of that overload also covers this one.
            return Save(model, null);
        }
        public virtual bool Save(BraveRel.Model.PromotionData model, SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. The branch depends only on model.Id: an Id with no stored row, including
            // the default 0, goes to Add. Because Exists, Update and Add are virtual, an override
            // of any of them changes which branch Save takes.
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
        public virtual bool Add(BraveRel.Model.PromotionData model)
		{
			// Calls the DAL directly rather than Add(model, null), so an override of Add(model,
			// tran) does not affect this overload. The same holds for the transaction-free Update,
			// Delete and DeleteList below.
			return dal.Add(model);
		}
        public virtual bool Add(BraveRel.Model.PromotionData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.PromotionData model)
		{
			return dal.Update(model);
		}
        public virtual bool Update(BraveRel.Model.PromotionData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where reach the DAL exactly as given; no check of their content
            // happens in this layer.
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
			// ids is passed through as one string; this layer does not split or validate it, so
			// its format is whatever the DAL accepts.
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
            // Returns the DAL's int result, unlike Delete and DeleteList, which return bool.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.PromotionData GetModel(long Id)
		{

            return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.PromotionData GetModel(string strWhere)
        {
            // Builds the whole list for strWhere and keeps only the first element, so every
            // matching row is still read and parsed. Which row comes first depends on the order
            // the DAL returns, since no orderBy is passed.
            List<Model.PromotionData> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            else
            {
                // No match yields null rather than an exception, so callers must check the result.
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
        public virtual List<Model.PromotionData> GetModelList()
        {
            // Calls dal.GetList directly, not the virtual GetList, so an override of
            // GetList(string) changes GetAllList but not this method.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.PromotionData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.PromotionData> GetModelList(int top,string fileNames, string strWhere, string orderBy)
        {
            // fileNames reaches the DAL unchanged. DataTableToList reads every column by name, so
            // if the resulting table lacks any of them, the conversion throws ArgumentException.
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.PromotionData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned by the DAL before the rows are converted, and this method leaves
            // it as the DAL set it.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.PromotionData> DataTableToList(DataTable dt)
        {
            List<Model.PromotionData> modelList = new List<Model.PromotionData>();
            // A null table or a null row collection gives an empty list instead of an exception.
            if (dt == null || dt.Rows == null)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.PromotionData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Model.PromotionData();
                    // DBNull.Value.ToString() is empty, so a NULL column skips its parse and the
                    // property keeps its default; for Id that default is 0. Indexing by a column
                    // name the table lacks throws ArgumentException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException on text that is not a GUID. The
                        // exception leaves this method, so no list is returned for any row, not
                        // just this one.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["ActivityId"].ToString() != "")
                    {
                        model.ActivityId = Guid.Parse(dt.Rows[n]["ActivityId"].ToString());
                    }
                    if (dt.Rows[n]["SalesType"].ToString() != "")
                    {
                        model.SalesType = int.Parse(dt.Rows[n]["SalesType"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["UnitId"].ToString() != "")
                    {
                        model.UnitId = long.Parse(dt.Rows[n]["UnitId"].ToString());
                    }
                    // String columns skip the empty check, so a NULL Name becomes an empty string
                    // rather than null.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["BeginTime"].ToString() != "")
                    {
                        // Both the text produced by ToString and DateTime.Parse use the current
                        // culture. The default format has no fractional seconds, so 10:15:30.750
                        // comes back as 10:15:30.
                        model.BeginTime = DateTime.Parse(dt.Rows[n]["BeginTime"].ToString());
                    }
                    if (dt.Rows[n]["EndTime"].ToString() != "")
                    {
                        model.EndTime = DateTime.Parse(dt.Rows[n]["EndTime"].ToString());
                    }
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    model.LevelIds = dt.Rows[n]["LevelIds"].ToString();
                    model.AttributionAreaIds = dt.Rows[n]["AttributionAreaIds"].ToString();
                    model.CustomerIds = dt.Rows[n]["CustomerIds"].ToString();
                    if (dt.Rows[n]["Category"].ToString() != "")
                    {
                        model.Category = int.Parse(dt.Rows[n]["Category"].ToString());
                    }
                    if (dt.Rows[n]["IsLadder"].ToString() != "")
                    {
                        // True is recognized from "1" or any casing of "true", which covers a bool
                        // column's text "True". Any other non-empty text, such as "0", "False" or
                        // "2", sets false, and empty text leaves the default.
                        if ((dt.Rows[n]["IsLadder"].ToString() == "1") || (dt.Rows[n]["IsLadder"].ToString().ToLower() == "true"))
                        {
                            model.IsLadder = true;
                        }
                        else
                        {
                            model.IsLadder = false;
                        }
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["IsFirstSingle"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsFirstSingle"].ToString() == "1") || (dt.Rows[n]["IsFirstSingle"].ToString().ToLower() == "true"))
                        {
                            model.IsFirstSingle = true;
                        }
                        else
                        {
                            model.IsFirstSingle = false;
                        }
                    }
                    if (dt.Rows[n]["PromotionMainId"].ToString() != "")
                    {
                        model.PromotionMainId = Guid.Parse(dt.Rows[n]["PromotionMainId"].ToString());
                    }

                    // Rows are appended in table order, so the list keeps whatever order the DAL
                    // query produced.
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
            // Goes through the virtual GetList(string), so an override of it is picked up here.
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
        public virtual PageData<Model.PromotionData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<Model.PromotionData> pdPageData = new PageData<Model.PromotionData>();
            int Counts = 0;
            // Uses the virtual GetList and DataTableToList, so overrides of either shape the page.
            // The DAL writes Counts, and its starting value of 0 is never read.
            DataTable dtResult = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<Model.PromotionData> list = DataTableToList(dtResult);
            foreach (Model.PromotionData dm in list)
            {
                // Relies on the new PageData having an Items collection ready. Items are appended
                // one at a time, in row order.
                pdPageData.Items.Add(dm);
            }
            // RecordCount is the DAL's out value, not Items.Count, so it is not derived from how
            // many items this page holds.
            pdPageData.RecordCount = Counts;
            return pdPageData;
        }
    }
}
