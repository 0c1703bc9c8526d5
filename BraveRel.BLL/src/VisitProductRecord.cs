/*
 * Business layer for product visit records, built on a private BraveRel.DAL.VisitProductRecord
 * object. Existence checks, writes, deletes and DataTable reads are forwarded to that object with
 * their arguments untouched, including any SqlTransaction. Save combines Exists with Update or
 * Add, and the model-returning reads route their tables through DataTableToList. That method maps
 * product, affiliation, visitor, source, remark, creation time and release columns onto a new
 * model for each row. GetPageData packs one converted page together with the DAL's total count.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// 产品访问记录
    /// </summary>
    public class VisitProductRecord
    {
        /// <summary>
        /// The data access object owned by this instance; readonly, so every call below uses the
        /// same one.
        /// </summary>
        private readonly BraveRel.DAL.VisitProductRecord dal=new BraveRel.DAL.VisitProductRecord();
        public VisitProductRecord()
        { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Taking the transaction here lets Save check and write within one transaction.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.VisitProductRecord model)
        {
            // Delegates with a null transaction, so the two-argument Save does the work.
            return Save(model, null);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.VisitProductRecord model, SqlTransaction tran)
        {
            // Save decides by primary key: if a row with model.Id exists it is updated, and
            // otherwise a new row is added. Because Exists, Update and Add are virtual, a subclass
            // changing any of them alters this choice.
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
		public virtual bool Add(BraveRel.Model.VisitProductRecord model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.VisitProductRecord model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.VisitProductRecord model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.VisitProductRecord model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新指定SQL语句
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Only the two strings are sent to the DAL; the model type plays no part in this
            // overload.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新指定SQL语句
        /// </summary>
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

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            // The ids text and the transaction are forwarded together; no splitting or validation
            // happens in this layer.
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 依据条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 依据条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Gives back the DAL's int, whereas Delete and DeleteList return bool.
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.VisitProductRecord GetModel(long Id)
        {
            return dal.GetModel(Id);

        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.VisitProductRecord GetModel(string strWhere)
        {
            // Loads and converts all matches, then returns only the first. With none, the result
            // is null, and the first row is whichever the DAL returns first.
            List<BraveRel.Model.VisitProductRecord> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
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
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.VisitProductRecord> GetModelList()
        {
            // Reads through the DAL directly, so unlike GetAllList it ignores any override of this
            // class's GetList.
            DataTable page = dal.GetList("");
            return DataTableToList(page);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.VisitProductRecord> GetModelList(string strWhere)
        {
            DataTable page = dal.GetList(strWhere);
            return DataTableToList(page);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.VisitProductRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable page = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(page);
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<BraveRel.Model.VisitProductRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            // Counts is filled by the DAL and returned unchanged next to the converted page.
            DataTable page = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(page);
        }

        /// <summary>
        /// 语句形式返回泛型
        /// </summary>
        public virtual List<BraveRel.Model.VisitProductRecord> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.VisitProductRecord> modelList = new List<BraveRel.Model.VisitProductRecord>();
            // The table is used directly, and each column read below must exist in it or the
            // DataRow indexer throws.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.VisitProductRecord model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.VisitProductRecord();
                    // A DBNull value turns into an empty string, so the assignment is skipped and
                    // the model keeps its initial value. Non-numeric text makes long.Parse throw,
                    // which ends the conversion of every row.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    // Copied without the empty check, so a null column gives an empty string
                    // instead of null.
                    model.AffiliationId = dt.Rows[n]["AffiliationId"].ToString();
                    if (dt.Rows[n]["VisitorId"].ToString() != "")
                    {
                        // VisitorId must be text Guid.Parse accepts, or a FormatException is
                        // thrown.
                        model.VisitorId = Guid.Parse(dt.Rows[n]["VisitorId"].ToString());
                    }
                    if (dt.Rows[n]["Source"].ToString() != "")
                    {
                        model.Source = int.Parse(dt.Rows[n]["Source"].ToString());
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Parsed with the current culture, so date text in another format can
                        // throw or be read differently.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // True only for "1" or "true" in any casing. For example, "TRUE" lowers to
                        // "true" and gives true, while "0" or "yes" give false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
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
            // Runs through the virtual GetList with an empty condition, so an override of
            // GetList(string) applies here.
            return GetList("");
        }

		/// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is passed along with the paging arguments and is not interpreted here.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得数据分页接口格式
        /// </summary>
        public virtual PageData<BraveRel.Model.VisitProductRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.VisitProductRecord> data = new PageData<BraveRel.Model.VisitProductRecord>();
            int Counts = 0;
            // Uses the virtual GetList for the page, then DataTableToList to build the models that
            // fill Items.
            DataTable page = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.VisitProductRecord item in DataTableToList(page))
            {
                data.Items.Add(item);
            }
            // RecordCount is the DAL's out count for the whole query, not Items.Count.
            data.RecordCount = Counts;
            return data;
        }
		#endregion  BasicMethod
    }
}
