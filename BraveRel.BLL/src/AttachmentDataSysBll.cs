/*
 * Business-layer wrapper for attachment records that hands nearly every call to one data-access
 * object built in the constructor, with optional SqlTransaction overloads. Save decides between
 * update and insert by first checking whether the record's Id exists, using the same transaction
 * for both steps. Query methods return DataTables from the data layer; the model-returning
 * variants send those tables through DataTableToList, which builds one model per row.
 * GetModel(string) and GetPageData build on these list conversions, and the paged methods return
 * the total row count through an out parameter.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;
namespace BraveRel.BLL {
	/// <summary>
	/// 业务逻辑类AttachmentDataSys 的摘要说明。
	/// </summary>
	public class AttachmentDataSysBll
	{
		
		/// <summary>
		/// The single data-access instance that every method of this object delegates to.
		/// </summary>
		private BraveRel.DAL.AttachmentDataSysDal dal;
		public AttachmentDataSysBll()
		{
			// Created once per business object, so every overload below, transactional or not,
			// goes through this same instance.
			dal = new BraveRel.DAL.AttachmentDataSysDal();
		}
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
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
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.AttachmentDataSys model)
		{
			return Save(model,null);
		}		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.AttachmentDataSys model,System.Data.SqlClient.SqlTransaction tran)
		{
			// The existence check gets the same transaction as the write that follows, so it runs
			// in the caller's transaction when one is given. For example, a model whose Id is
			// found goes to Update, and one whose Id is not found goes to Add.
			if(Exists(model.Id, tran))
			{
				return Update(model,tran);
			}
			else
			{
				return Add(model,tran);
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AttachmentDataSys model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AttachmentDataSys model,System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AttachmentDataSys model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AttachmentDataSys model,System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // The SET fragment and the filter are passed unchanged as strings, so the caller
            // composes the SQL text and the data layer runs it.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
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
		public virtual bool Delete(long Id,System.Data.SqlClient.SqlTransaction tran)
		{
			
			return dal.Delete(Id,tran);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// The id list string is passed as is; its expected format is decided by the data
			// layer.
			return dal.DeleteList(ids );
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids,System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.DeleteList(ids ,tran);
		}
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Unlike Delete and DeleteList, this returns the int result from the data layer rather
            // than a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.AttachmentDataSys GetModel(long Id)
		{
			return dal.GetModel(Id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.AttachmentDataSys GetModel(string strWhere)
		{
			// Every matching row is loaded and converted, and only the first is kept. Which row
			// comes first depends on the order the data layer returns. The result is null when
			// nothing matches.
			List<BraveRel.Model.AttachmentDataSys> lst = GetModelList(strWhere);
			return (lst.Count > 0) ? lst[0] : null;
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
		public virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.AttachmentDataSys> GetModelList()
		{
            DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.AttachmentDataSys> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.AttachmentDataSys> GetModelList(int top,string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames, strWhere,orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public virtual List<BraveRel.Model.AttachmentDataSys> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            // Counts is filled by the data layer and passed straight back to the caller, while
            // only the current page's rows are converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 将DataTable转换成List对象
		/// </summary>
		public virtual List<BraveRel.Model.AttachmentDataSys> DataTableToList(DataTable dt)
		{
            List<BraveRel.Model.AttachmentDataSys> modelList = new List<BraveRel.Model.AttachmentDataSys>();
			// A null table yields an empty list rather than null, so callers can always iterate
			// the result.
			if(dt == null)
            {
                return modelList;
            }
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
                BraveRel.Model.AttachmentDataSys model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.AttachmentDataSys();					
					// Numeric and Guid columns are parsed only when the cell's text is not empty.
					// A DBNull cell converts to an empty string, so the property keeps its default
					// value. Non-empty text that does not parse throws, and so does a missing
					// column name.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					// Text columns take the cell's ToString, so a DBNull value becomes an empty
					// string, never null.
					model.Remark=dt.Rows[n]["Remark"].ToString();
					model.SaveName=dt.Rows[n]["SaveName"].ToString();
					model.OldName=dt.Rows[n]["OldName"].ToString();
					if(dt.Rows[n]["Size"].ToString()!="")
					{
						model.Size=long.Parse(dt.Rows[n]["Size"].ToString());
					}
					if(dt.Rows[n]["Category"].ToString()!="")
					{
						model.Category=int.Parse(dt.Rows[n]["Category"].ToString());
					}
					if(dt.Rows[n]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex= int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if(dt.Rows[n]["ItemId"].ToString()!="")
					{
						// Guid.Parse accepts only text in a recognised GUID format; anything else
						// throws and stops the whole conversion.
						model.ItemId= Guid.Parse(dt.Rows[n]["ItemId"].ToString());
					}
					
					modelList.Add(model);
				}
			}
			return modelList;
		}


		#endregion  BasicMethod
		#region  ExtensionMethod

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetAllList()
		{
			return GetList("");
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public virtual System.Data.DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            // This is the same paged data-layer call that the paged GetModelList uses, but it
            // returns the raw table.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="fldName">字段名称</param>
        /// <param name="pageSize"></param>
        /// <param name="Counts">输出记录数</param>
        public virtual System.Data.DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is forwarded as the field list to select, alongside the same filter,
            // ordering and paging arguments.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
		public virtual PageData<BraveRel.Model.AttachmentDataSys> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
            PageData<BraveRel.Model.AttachmentDataSys> pagedata = new PageData<BraveRel.Model.AttachmentDataSys>();
			int rcounts = 0;
			// rcounts starts at 0 and is overwritten through the out parameter by the paged query.
			DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out rcounts);
			foreach (var item in DataTableToList(dt))
			{
				pagedata.Items.Add(item);
			}
			// RecordCount is the data layer's total count across all pages, not the number of
			// items on this page. For example, 25 matching rows with pageSize 10 gives at most 10
			// Items but a RecordCount of 25.
			pagedata.RecordCount = rcounts;
			return pagedata;
		}		

        /// <summary>
        /// 获取最大序号
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
            // The filter text is passed unchanged to the data layer, which returns the maximum
            // order index as an int.
            return dal.GetOrderIndexMax(wheres);
        }

        #endregion  ExtensionMethod
    }
}
