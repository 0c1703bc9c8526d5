/*
 * Business-layer wrapper for payment-request records keyed by a long Id. Nearly every method
 * forwards its arguments unchanged to the matching method on the dal field, optionally inside a
 * SqlTransaction the caller supplies. Save checks Exists to choose Update or Add. GetModel(string)
 * takes the first entry of GetModelList. DataTableToList builds a Model.MergePayRequestRecord from
 * each DataRow, which the GetModelList overloads and GetPageData rely on, so every table they pass
 * must include each column it reads.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// MergePayRequestRecord
    /// </summary>
    public class MergePayRequestRecord
    {
        /// <summary>
        /// The field initializer creates this default DAL first. The dbName constructor may replace
        /// it, since a readonly field can still be assigned in a constructor, and afterwards an
        /// instance keeps a single DAL.
        /// </summary>
        private readonly BraveRel.DAL.MergePayRequestRecord dal=new BraveRel.DAL.MergePayRequestRecord();
        public MergePayRequestRecord()
        { }
        public MergePayRequestRecord(string dbName)
        {
            // Overrides the initializer's DAL, so every later call on this instance uses the DAL
            // built from dbName.
            dal = new BraveRel.DAL.MergePayRequestRecord(dbName);
        }

        #region  BasicMethod
        /// <summary>
        ///  是否存在该记录
        /// </summary>
        public  virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // tran is optional, so the same overload works with or without an open transaction.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        ///  是否存在该记录
        /// </summary>
        public  virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.MergePayRequestRecord model)
        {
            // Calls the two-argument Save with a null transaction, which means the insert path
            // uses Add(model, null) rather than the one-argument Add.
            return Save(model,null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.MergePayRequestRecord model, SqlTransaction tran)
        {
            // Update is chosen when a row with model.Id exists and Add otherwise, so an Id of 0 is
            // looked up too. The existence check is given tran too, so it sees rows written earlier
            // in that transaction. Exists is virtual, so an override alters this choice.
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
        public  virtual bool Add(BraveRel.Model.MergePayRequestRecord model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public  virtual bool Add(BraveRel.Model.MergePayRequestRecord model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public  virtual bool Update(BraveRel.Model.MergePayRequestRecord model)
        {
            return dal.Update(model);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public  virtual bool Update(BraveRel.Model.MergePayRequestRecord model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">要修改的属性字段如  "StartTime = @StartTime,UpdateTime = @UpdateTime"</param>
        /// <param name="where">前面不需要 where 关键词 如 "Id = @Id"</param>
        public  virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql,where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">要修改的属性字段如  "StartTime = @StartTime,UpdateTime = @UpdateTime"</param>
        /// <param name="where">前面不需要 where 关键词 如 "Id = @Id"</param>
        public  virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public  virtual bool Delete(long Id)
        {
            return dal.Delete(Id);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public  virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public  virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public  virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public  virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public  virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public  virtual BraveRel.Model.MergePayRequestRecord GetModel(long Id)
        {
            // This overload comes straight from the dal, without DataTableToList, so a change to
            // that mapping does not reach it.
            return dal.GetModel(Id);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public  virtual BraveRel.Model.MergePayRequestRecord GetModel(string strWhere)
        {
            // All matching rows are mapped to models before one is picked.
            List<BraveRel.Model.MergePayRequestRecord> models = GetModelList(strWhere);
			if (models.Count > 0)
			{
				// No ordering is applied here, so the first model follows the row order of the
				// table from dal.GetList.
				return models[0];
			}
			// An empty match returns null rather than throwing.
			return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public  virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames,strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual List<BraveRel.Model.MergePayRequestRecord> GetModelList()
        {
            // The dal is called directly with an empty filter. GetAllList instead goes through the
            // virtual GetList(string), so an override of that method changes GetAllList only.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual List<BraveRel.Model.MergePayRequestRecord> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public  virtual List<BraveRel.Model.MergePayRequestRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual List<BraveRel.Model.MergePayRequestRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);

        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual List<BraveRel.Model.MergePayRequestRecord> DataTableToList(DataTable dt)
        {
            // The list exists before any row is read, so no rows means an empty list, not null.
            List<BraveRel.Model.MergePayRequestRecord> modelList = new List<BraveRel.Model.MergePayRequestRecord>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.MergePayRequestRecord model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.MergePayRequestRecord();
                    // DBNull turns into "" via ToString, which this check skips. "7" parses to 7,
                    // and non-numeric text throws FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // OrderIds is copied as one string without being split or checked, and DBNull
                    // becomes "".
                    model.OrderIds = dt.Rows[n]["OrderIds"].ToString();
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["Money"].ToString() != "")
                    {
                        // When the column holds a decimal, its ToString and decimal.Parse use the
                        // same current culture, so a stored 99.90 reads back as 99.90m.
                        model.Money = decimal.Parse(dt.Rows[n]["Money"].ToString());
                    }
                    model.Remarks = dt.Rows[n]["Remarks"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // When the column holds a DateTime, its ToString and DateTime.Parse share
                        // the current culture, so the value reads back unchanged.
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
        public  virtual DataTable GetAllList()
        {
            // Uses the virtual GetList(string), so an override of it also applies here.
            return GetList("");
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public  virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public  virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        #endregion  BasicMethod
		
        #region  页面数据

		/// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.MergePayRequestRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var pageData = new PageData<BraveRel.Model.MergePayRequestRecord>();

            Int32 counts = 0;
            // counts is an out argument, so the paged GetList always replaces the 0.
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);

            var dtModelList = DataTableToList(dt);

            foreach (var model in dtModelList)
            {
                // Each mapped row of the returned page is added, keeping table order.
                pageData.Items.Add(model);
            }
            // RecordCount holds counts as returned, not the number of items added above.
            pageData.RecordCount = counts;

            return pageData;
        }

        #endregion
    }
}
