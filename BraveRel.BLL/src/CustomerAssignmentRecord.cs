/*
 * Business-layer access to customer assignment records, keyed by Guid. Every call is forwarded to
 * one BraveRel.DAL.CustomerAssignmentRecord in dal. Reads come back as DataTable. The
 * model-returning methods convert them through DataTableToList, which parses Guid, DateTime and
 * flag columns and copies the text columns as strings. Save checks Exists on the model's Id and
 * then calls Update or Add, passing the same optional SqlTransaction to both steps. GetPageData
 * assembles one page of converted models together with the count reported by the paged query.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// 客户转让记录
	/// </summary>
	public class CustomerAssignmentRecord
	{
		/// <summary>
		/// This is readonly and assigned only in the constructors. Every method below delegates to
		/// it.
		/// </summary>
		private readonly BraveRel.DAL.CustomerAssignmentRecord dal;
        public CustomerAssignmentRecord()
		{
            dal = new BraveRel.DAL.CustomerAssignmentRecord();
		}
        public CustomerAssignmentRecord(string dbName)
		{
            // The given dbName is forwarded to the data-layer constructor unchanged.
            dal = new BraveRel.DAL.CustomerAssignmentRecord(dbName);
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// The key here is a Guid rather than a number. The optional tran defaults to null.
			return dal.Exists(Id, tran);
		}
        public virtual bool Exists(string where)
		{
            // The where text is passed to the data layer as given.
            return dal.Exists(where);
		}

		/// <summary>
		/// 保存实体信息
		/// </summary>
        public virtual bool Save(BraveRel.Model.CustomerAssignmentRecord model)
        {
            // Save with a null transaction runs the existence check and the write without a
            // transaction.
            return this.Save(model, null);
        }
        public virtual bool Save(BraveRel.Model.CustomerAssignmentRecord model, SqlTransaction tran)
		{
			// An existing Id leads to Update and any other Id leads to Add. Both calls share tran.
			// Exists, Update and Add are virtual, so overrides of them take effect inside Save as
			// well.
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
        public virtual bool Add(BraveRel.Model.CustomerAssignmentRecord model)
		{
            return dal.Add(model);
		}

        public virtual bool Add(BraveRel.Model.CustomerAssignmentRecord model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.CustomerAssignmentRecord model)
		{
            return dal.Update(model);
		}
        public virtual bool Update(BraveRel.Model.CustomerAssignmentRecord model, SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are forwarded untouched.
            return dal.Update(setAttSql, where);
        }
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

        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            return dal.Delete(Id,tran);
        }

		/// <summary>
		/// 批量删除数据
		/// </summary>
        public virtual bool DeleteList(string ids)
		{
            // The whole ids string is forwarded. This layer does not split it.
            return dal.DeleteList(ids);
		}
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }
        public virtual int DeleteByWhere(string where)
        {
            // The result is an int from the data layer, unlike the bool-returning deletes.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where , SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.CustomerAssignmentRecord GetModel(Guid Id)
		{
            return dal.GetModel(Id);
		}
        public virtual BraveRel.Model.CustomerAssignmentRecord GetModel(string strWhere)
        {
            // Every row matching strWhere is converted, and the first one is returned, or null
            // when there are none. With several matches, the result order picks the winner.
            List<BraveRel.Model.CustomerAssignmentRecord> ls = GetModelList(strWhere);
            if (ls.Count > 0)
            {
                return ls[0];
            }
            else
            {
                return null;
            }
        }

        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.CustomerAssignmentRecord> GetModelList()
		{
			// Because this calls dal.GetList directly, an override of GetList on this class does
			// not affect it.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
        public virtual List<BraveRel.Model.CustomerAssignmentRecord> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表(获取前N个满足条件的例子)
        /// </summary>
        public virtual List<BraveRel.Model.CustomerAssignmentRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.CustomerAssignmentRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the data layer and returned unchanged, and only this page is
            // converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 得到数据表转换成实体列表
		/// </summary>
        public virtual List<BraveRel.Model.CustomerAssignmentRecord> DataTableToList(DataTable dt)
		{
            List<BraveRel.Model.CustomerAssignmentRecord> modelList = new List<BraveRel.Model.CustomerAssignmentRecord>();
			// An empty table returns an empty list, never null. A null dt throws
			// NullReferenceException here.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.CustomerAssignmentRecord model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.CustomerAssignmentRecord();
					// A DBNull cell's ToString is empty, so null key columns are skipped and the
					// property keeps its default. Text that is not a valid Guid makes Guid.Parse
					// throw FormatException, which aborts the conversion of every row.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=Guid.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ParentId"].ToString()!="")
					{
						model.ParentId=Guid.Parse(dt.Rows[n]["ParentId"].ToString());
					}
					// Account is copied without a check, so a null cell becomes an empty string
					// rather than null.
					model.Account=dt.Rows[n]["Account"].ToString();
					if(dt.Rows[n]["OldCuId"].ToString()!="")
					{
						model.OldCuId=Guid.Parse(dt.Rows[n]["OldCuId"].ToString());
					}
					if(dt.Rows[n]["OldParentId"].ToString()!="")
					{
						model.OldParentId=Guid.Parse(dt.Rows[n]["OldParentId"].ToString());
					}
					model.OldAccount=dt.Rows[n]["OldAccount"].ToString();
					if(dt.Rows[n]["IsRead"].ToString()!="")
					{
						// Only "1" or "true", in any letter case, give true. For example, a bit
						// column's "True" gives true, while "0", "False" or any other non-empty
						// text give false. An empty cell leaves IsRead at its default.
						if((dt.Rows[n]["IsRead"].ToString()=="1")||(dt.Rows[n]["IsRead"].ToString().ToLower()=="true"))
						{
						model.IsRead=true;
						}
						else
						{
							model.IsRead=false;
						}
					}
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// With a DateTime column, ToString and DateTime.Parse both use the current
						// culture and the default format, which shows whole seconds, so fractions
						// of a second are not kept.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					// Creater is copied as text, and a null cell becomes an empty string.
					model.Creater=dt.Rows[n]["Creater"].ToString();

					// Each row yields one model, appended in table order.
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
			// This goes through this.GetList with an empty condition, so a subclass override of
			// GetList is used.
			return GetList("");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            // pageSize and pageIndex are not range-checked at this layer.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is passed along with the paging arguments. The DataTable is returned as is,
            // since the selected fields may not fit the model.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual PageData<BraveRel.Model.CustomerAssignmentRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.CustomerAssignmentRecord> pageDate = new PageData<BraveRel.Model.CustomerAssignmentRecord>();
            // The out argument replaces this 0, so RecordCount reflects whatever count the paged
            // query reports.
            int Counts = 0;
            DataTable dt = GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
            // Items is filled with the page in row order. RecordCount comes from Counts and not
            // from Items.Count, so the two can differ.
            foreach (BraveRel.Model.CustomerAssignmentRecord model in DataTableToList(dt))
            {
                pageDate.Items.Add(model);
            }
            pageDate.RecordCount = Counts;
            return pageDate;
        }
		#endregion
	}
}
