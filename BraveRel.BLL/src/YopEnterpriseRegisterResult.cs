/*
 * Business-layer wrapper over the enterprise registration result DAL. Its insert, update, delete,
 * list and paging calls pass straight through, optionally inside a caller's SqlTransaction.
 * Methods that return models convert DataTables with DataTableToList, which GetModel(string), the
 * GetModelList overloads and GetPageData all rely on. Save chooses between Add and Update by
 * YopId.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;

namespace BraveRel.BLL
{
	/// <summary>
	///企业注册异步返回数据
	/// </summary>
	public class YopEnterpriseRegisterResult
	{	
	  	/// <summary>
	  	/// Bound by the constructor to either the default or the named database, and never
	  	/// reassigned.
	  	/// </summary>
	  	private readonly BraveRel.DAL.YopEnterpriseRegisterResult dal = null;    
        public YopEnterpriseRegisterResult()
		{
          dal = new BraveRel.DAL.YopEnterpriseRegisterResult();
		}
        public YopEnterpriseRegisterResult(string dbName)
        {
            dal = new BraveRel.DAL.YopEnterpriseRegisterResult(dbName);
        }		
		/// <summary>
		/// 检查记录是否存在
		/// </summary>
		public virtual bool Exists(Guid YopId, SqlTransaction tran = null)
		{
			return dal.Exists(YopId, tran);
		}
		
		/// <summary>
		/// 根据条件判断记录是否存在
		/// </summary>
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}
		
		
		
		/// <summary>
		/// 修改或添加数据，当为修改模式时，自动更新CreatedTime的值为当前时间
		/// </summary>
		public virtual bool Save(BraveRel.Model.YopEnterpriseRegisterResult model)
		{
		    // Runs the upsert with a null transaction.
		    return Save(model, null);
		}
		
		
		/// <summary>
		/// Upsert keyed on YopId: an existing row is updated, otherwise a new one is added. The
		/// result is whatever Add or Update returns. The existence lookup is given tran too.
		/// </summary>
		public virtual bool Save(BraveRel.Model.YopEnterpriseRegisterResult model, SqlTransaction tran)
		{
			// The choice depends only on YopId; no other field of the model affects whether it
			// adds or updates.
			if (Exists(model.YopId, tran))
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
		public virtual bool Add(BraveRel.Model.YopEnterpriseRegisterResult model)
		{
			return dal.Add(model);
		}
		
		
		public virtual bool Add(BraveRel.Model.YopEnterpriseRegisterResult model, SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.YopEnterpriseRegisterResult model)
		{
			return dal.Update(model);
		}
		
		
		public virtual bool Update(BraveRel.Model.YopEnterpriseRegisterResult model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
		
		/// <summary>
		/// setAttSql and where are handed to the DAL as SQL text.
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			return dal.Update(setAttSql,where);
		}
		
		
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			return dal.Update(setAttSql,where,tran);
		}
		
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid YopId)
		{
			return dal.Delete(YopId);
		}
		
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid YopId, SqlTransaction tran)
		{
			return dal.Delete(YopId,tran);
		}
		
		/// <summary>
		/// ids is passed through as given; its format is decided by the DAL.
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return dal.DeleteList(ids);
		}

		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			return dal.DeleteList(ids,tran);
		}

		/// <summary>
		/// Returns the count the DAL reports rather than a bool.
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return dal.DeleteByWhere(where);
		}

		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			return dal.DeleteByWhere(where,tran);
		}
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.YopEnterpriseRegisterResult GetModel(Guid YopId)
		{
			return dal.GetModel(YopId);
		}
		
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.YopEnterpriseRegisterResult GetModel(string strWhere)
		{
            // Runs the full list query and keeps the first row, or returns null when nothing
            // matches.
            var list = GetModelList(strWhere);
            return list.Count > 0 ? list[0] : null;
		}
		
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}
		/// <summary>
		/// 得到对象实体集合
		/// </summary>
		public virtual List<BraveRel.Model.YopEnterpriseRegisterResult> GetModelList()
		{
			// An empty condition is passed to fetch every row.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		
		/// <summary>
		/// 得到对象实体集合
		/// </summary>
		public virtual List<BraveRel.Model.YopEnterpriseRegisterResult> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 得到对象实体集合
		/// </summary>
		public virtual List<BraveRel.Model.YopEnterpriseRegisterResult> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
	
		/// <summary>
		/// 得到对象实体集合
		/// </summary>
		public virtual List<BraveRel.Model.YopEnterpriseRegisterResult> GetModelList(string strWhere, string orderBy,int pageSize,int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere,orderBy,pageSize,pageIndex, out Counts);
			return DataTableToList(dt);
		}
		

		/// <summary>
		/// 得到DataTable类型的集合 
		/// </summary>
		public virtual List<BraveRel.Model.YopEnterpriseRegisterResult> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.YopEnterpriseRegisterResult> modelList = new List<BraveRel.Model.YopEnterpriseRegisterResult>();
			// An empty table gives an empty list, never null.
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
                BraveRel.Model.YopEnterpriseRegisterResult model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.YopEnterpriseRegisterResult();
					 		// An empty YopId cell leaves YopId at its default; a non-empty value
					 		// that is not a Guid makes Guid.Parse throw a FormatException.
					 		if (dt.Rows[n]["YopId"].ToString() != "")
					{
					model.YopId = Guid.Parse(dt.Rows[n]["YopId"].ToString());
					}
					// String columns use ToString, so a DBNull cell becomes an empty string rather
					// than null.
					model.ReturnCode= dt.Rows[n]["ReturnCode"].ToString();
					model.ReturnMsg= dt.Rows[n]["ReturnMsg"].ToString();
					model.ParentMerchantNo= dt.Rows[n]["ParentMerchantNo"].ToString();
					model.MerchantNo= dt.Rows[n]["MerchantNo"].ToString();
					model.Requestno= dt.Rows[n]["Requestno"].ToString();
					model.ExternalId= dt.Rows[n]["ExternalId"].ToString();
					if(dt.Rows[n]["State"].ToString()!="")
					{
						// Example: "1", "True" or "TRUE" give true; "0" or "False" give false; an
						// empty cell leaves State at its default.
						if((dt.Rows[n]["State"].ToString()=="1")||(dt.Rows[n]["State"].ToString().ToLower()=="true"))
						{
						model.State= true;
						}
						else
						{
							model.State= false;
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
			return GetList("");
		}
		
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
		{
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
		/// <summary>
		/// 分页获取数据列表 GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex)
		/// </summary>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex,out Counts);
		}
        /// <summary>
        /// 分页获取数据列表 GetPageData
        /// 作用：加载分页数据的方法，
        /// 返回：数据集-记录行数
        /// </summary>
        public virtual PageData<BraveRel.Model.YopEnterpriseRegisterResult> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
            PageData<BraveRel.Model.YopEnterpriseRegisterResult> Pagedata = new PageData<BraveRel.Model.YopEnterpriseRegisterResult>();
			int Counts = 0;
            // Counts receives the total number of matching records from the DAL, not the size of
            // this page.
            DataTable data = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            List<BraveRel.Model.YopEnterpriseRegisterResult> dataList = DataTableToList(data);
            foreach (var item in dataList)
            {
                // Rows are appended to the Items collection that PageData already holds.
                Pagedata.Items.Add(item);
            }
            Pagedata.RecordCount = Counts;

            return Pagedata;
		}
	}
}
