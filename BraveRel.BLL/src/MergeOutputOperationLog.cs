/*
 * Business-layer wrapper for operation-log records keyed by a Guid Id. Most methods hand their
 * arguments unchanged to the matching method on the dal field, optionally inside a SqlTransaction
 * the caller supplies. Save picks Update or Add from Exists. GetModel(string) returns the first
 * entry of GetModelList. DataTableToList builds one Model.MergeOutputOperationLog per DataRow,
 * reading columns by name. The GetModelList overloads and GetPageData depend on that mapping, so
 * any DataTable they receive must contain every column DataTableToList reads, or the DataRow
 * indexer throws.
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
    /// MergeOutputOperationLog
    /// </summary>
    public class MergeOutputOperationLog
    {
        /// <summary>
        /// The field initializer creates this default DAL first. The dbName constructor may then
        /// overwrite the readonly field, which is legal only inside a constructor, so an instance
        /// never changes DAL after it is built.
        /// </summary>
        private readonly BraveRel.DAL.MergeOutputOperationLog dal=new BraveRel.DAL.MergeOutputOperationLog();
        public MergeOutputOperationLog()
        { }
        public MergeOutputOperationLog(string dbName)
        {
            // This runs after the field initializer, so the parameterless DAL built there is
            // replaced and every later call on this instance uses the one built from dbName.
            dal = new BraveRel.DAL.MergeOutputOperationLog(dbName);
        }

        #region  BasicMethod
        /// <summary>
        ///  是否存在该记录
        /// </summary>
        public  virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // The optional tran lets this one overload serve calls both inside and outside a
            // transaction.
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
        public virtual bool Save(BraveRel.Model.MergeOutputOperationLog model)
        {
            // Passes a null transaction to the two-argument Save. The insert branch then reaches
            // Add(model, null), not the one-argument Add, and the update branch reaches
            // Update(model, null).
            return Save(model,null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.MergeOutputOperationLog model, SqlTransaction tran)
        {
            // Insert or update is chosen only by whether a row with model.Id exists, so an Id left
            // at Guid.Empty is looked up like any other value. The existence check is given tran
            // too, so it sees rows written earlier in that transaction. Because Exists is virtual,
            // overriding it also changes how Save routes.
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
        public  virtual bool Add(BraveRel.Model.MergeOutputOperationLog model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public  virtual bool Add(BraveRel.Model.MergeOutputOperationLog model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public  virtual bool Update(BraveRel.Model.MergeOutputOperationLog model)
        {
            return dal.Update(model);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public  virtual bool Update(BraveRel.Model.MergeOutputOperationLog model, SqlTransaction tran)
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
        public  virtual bool Delete(Guid Id)
        {
            return dal.Delete(Id);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public  virtual bool Delete(Guid Id, SqlTransaction tran)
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
        public  virtual BraveRel.Model.MergeOutputOperationLog GetModel(Guid Id)
        {
            // This overload goes to the dal directly rather than through DataTableToList, so
            // overrides of the mapping do not apply to it.
            return dal.GetModel(Id);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public  virtual BraveRel.Model.MergeOutputOperationLog GetModel(string strWhere)
        {
            // All rows matched by strWhere are mapped before the first is chosen, even when only
            // one is wanted.
            List<BraveRel.Model.MergeOutputOperationLog> models = GetModelList(strWhere);
			if (models.Count > 0)
			{
				// No sort is applied here, so "first" means first in the DataTable returned by
				// dal.GetList. Two matching log entries yield whichever one that table lists
				// first.
				return models[0];
			}
			// An empty result gives null, not an exception.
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
        public  virtual List<BraveRel.Model.MergeOutputOperationLog> GetModelList()
        {
            // This calls the dal with an empty filter directly, skipping the virtual
            // GetList(string) that GetAllList uses, so overriding GetList changes GetAllList but
            // not this method.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual List<BraveRel.Model.MergeOutputOperationLog> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public  virtual List<BraveRel.Model.MergeOutputOperationLog> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual List<BraveRel.Model.MergeOutputOperationLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);

        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual List<BraveRel.Model.MergeOutputOperationLog> DataTableToList(DataTable dt)
        {
            // Returned even when the table has no rows, so the result is an empty list rather than
            // null.
            List<BraveRel.Model.MergeOutputOperationLog> modelList = new List<BraveRel.Model.MergeOutputOperationLog>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.MergeOutputOperationLog model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.MergeOutputOperationLog();
                    // ToString turns a DBNull value into "", which this check skips, so a null Id
                    // leaves whatever the new model set. A non-empty value that Guid.Parse cannot
                    // read throws FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // Each nullable Guid column is read the same way. For example, a row whose
                    // CustomerId is DBNull still produces a model, with CustomerId left as the
                    // constructor set it.
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["MergeOutputId"].ToString() != "")
                    {
                        model.MergeOutputId = Guid.Parse(dt.Rows[n]["MergeOutputId"].ToString());
                    }
                    // Text columns are assigned directly from ToString, so a DBNull Position,
                    // ActionName or ControllersName becomes "" rather than null.
                    model.Position = dt.Rows[n]["Position"].ToString();
                    model.ActionName = dt.Rows[n]["ActionName"].ToString();
                    model.ControllersName = dt.Rows[n]["ControllersName"].ToString();
                    if (dt.Rows[n]["BillType"].ToString() != "")
                    {
                        // int.Parse needs plain integer text, so "3" becomes 3, while text such as
                        // "3.0" would throw FormatException.
                        model.BillType = int.Parse(dt.Rows[n]["BillType"].ToString());
                    }
                    if (dt.Rows[n]["OpType"].ToString() != "")
                    {
                        model.OpType = int.Parse(dt.Rows[n]["OpType"].ToString());
                    }
                    model.OpTypeName = dt.Rows[n]["OpTypeName"].ToString();
                    model.Message = dt.Rows[n]["Message"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // When the column holds a DateTime, both its ToString and DateTime.Parse
                        // use the current culture, so the value reads back unchanged.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    // Like the other text columns, a DBNull Creater arrives as "".
                    model.Creater = dt.Rows[n]["Creater"].ToString();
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
            // Routed through the virtual GetList(string), so an override of that method applies
            // here too.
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
        public virtual PageData<BraveRel.Model.MergeOutputOperationLog> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var pageData = new PageData<BraveRel.Model.MergeOutputOperationLog>();

            Int32 counts = 0;
            // counts is an out argument, so the 0 it starts with is always overwritten by the
            // paged GetList.
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);

            var dtModelList = DataTableToList(dt);

            foreach (var model in dtModelList)
            {
                // Models are appended in table order, one per row of the returned page.
                pageData.Items.Add(model);
            }
            // RecordCount is whatever the paged call put in counts; it is not derived from the
            // number of items added above.
            pageData.RecordCount = counts;

            return pageData;
        }

        #endregion
    }
}
