/*
 * Business layer for SynDataUpdate rows, which pairs a private DAL object with conversion code
 * that maps source and target Guids, an item id, a category, an operation type, a creation time
 * and a remark onto model objects. Most methods pass their arguments straight to the DAL. Save
 * checks for an existing Id and then updates or inserts. Model-returning reads hand their
 * DataTable to DataTableToList, and GetPageData adds the DAL's total count to the converted page.
 * A SqlTransaction given to any overload is forwarded as is, so several calls can share one
 * transaction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    public class SynDataUpdate
    {
        /// <summary>
        /// The single data-access object for this instance; it is readonly, so it stays the same
        /// for the object's lifetime.
        /// </summary>
        private readonly BraveRel.DAL.SynDataUpdate dal=new BraveRel.DAL.SynDataUpdate();
        public SynDataUpdate()
        { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Save relies on this overload, passing its transaction so that the existence check
			// and the later write see the same data.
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
        public virtual bool Save(BraveRel.Model.SynDataUpdate model)
        {
            // Passes null for the transaction, so the check and write below run without a
            // caller-supplied transaction.
            return Save(model, null);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.SynDataUpdate model, SqlTransaction tran)
        {
            // An Id already stored leads to Update, and a new Id leads to Add. For example, a
            // model with Id 0 is added unless a row with Id 0 exists. Both branches receive the
            // same transaction as the check.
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
		public virtual bool Add(BraveRel.Model.SynDataUpdate model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SynDataUpdate model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SynDataUpdate model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SynDataUpdate model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新指定SQL语句
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Sends the two text arguments to the DAL as they are; no model fields are read here.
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
            // The ids text goes to the DAL in one piece; nothing here parses it.
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 依据条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Unlike the bool-returning deletes, this passes back the DAL's int result.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 依据条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SynDataUpdate GetModel(long Id)
        {
            return dal.GetModel(Id);

        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SynDataUpdate GetModel(string strWhere)
        {
            // Converts every matching row before keeping only the first. No match gives null
            // rather than an empty model.
            List<BraveRel.Model.SynDataUpdate> modelList = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.SynDataUpdate> GetModelList()
        {
            // Uses the DAL with an empty condition directly, bypassing this class's own GetList,
            // so overriding GetList does not change this list.
            DataTable page = dal.GetList("");
            return DataTableToList(page);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SynDataUpdate> GetModelList(string strWhere)
        {
            DataTable page = dal.GetList(strWhere);
            return DataTableToList(page);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SynDataUpdate> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable page = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(page);
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SynDataUpdate> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            // The total count arrives through the out parameter from the DAL, while the returned
            // list holds only the converted rows of the requested page.
            DataTable page = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(page);
        }

        /// <summary>
        /// 语句形式返回泛型
        /// </summary>
        public virtual List<BraveRel.Model.SynDataUpdate> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.SynDataUpdate> modelList = new List<BraveRel.Model.SynDataUpdate>();
            // Every column named below must be present in the table, or the DataRow indexer
            // throws.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SynDataUpdate model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SynDataUpdate();
                    // An empty string means DBNull or an empty value, and the property is then
                    // left as a new model has it. Otherwise the text must parse as a long, or
                    // long.Parse throws and no list is returned.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["SourceId"].ToString() != "")
                    {
                        // Guid.Parse accepts the standard Guid text forms, and any other non-empty
                        // text throws a FormatException.
                        model.SourceId = Guid.Parse(dt.Rows[n]["SourceId"].ToString());
                    }
                    if (dt.Rows[n]["TargetId"].ToString() != "")
                    {
                        model.TargetId = Guid.Parse(dt.Rows[n]["TargetId"].ToString());
                    }
                    // Text fields are copied without the empty check, so a database null becomes
                    // an empty string.
                    model.ItemId = dt.Rows[n]["ItemId"].ToString();
                    if (dt.Rows[n]["Category"].ToString() != "")
                    {
                        model.Category = int.Parse(dt.Rows[n]["Category"].ToString());
                    }
                    if (dt.Rows[n]["OperationType"].ToString() != "")
                    {
                        model.OperationType = int.Parse(dt.Rows[n]["OperationType"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the text using the current culture, so the stored
                        // format must match it.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();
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
            // Calls the virtual GetList with an empty condition, so overrides of GetList(string)
            // affect this method.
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
            // The field-list argument is forwarded with the paging arguments unchanged.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得数据分页接口格式
        /// </summary>
        public virtual PageData<BraveRel.Model.SynDataUpdate> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SynDataUpdate> data = new PageData<BraveRel.Model.SynDataUpdate>();
            int Counts = 0;
            DataTable page = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // The page is fetched through this class's GetList and converted with DataTableToList
            // before items are copied in.
            foreach (BraveRel.Model.SynDataUpdate item in DataTableToList(page))
            {
                data.Items.Add(item);
            }
            // The total comes from the DAL's out count, not from how many items were copied into
            // the page.
            data.RecordCount = Counts;
            return data;
        }
		#endregion  BasicMethod
    }
}
