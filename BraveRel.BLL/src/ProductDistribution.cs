/*
 * Business-layer wrapper for product distribution records, keyed by Int64. Calls are forwarded to
 * one BraveRel.DAL.ProductDistribution instance. Save checks Exists inside the caller's
 * transaction before choosing Update or Add. Every read that returns models maps the DAL's
 * DataTable through DataTableToList, which parses the Id, ManufacturersId, ProductId, CustomerId
 * and Release columns and skips empty cells. GetPageData wraps a paged query result and its out
 * count in PageData. Members are virtual, and internal calls use them, so overrides propagate.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace BraveRel.BLL{
	/// <summary>
	///产品分配表业务逻辑
	///时间:2015/6/5 15:06:12
	/// </summary>
    public class ProductDistribution
    {
		 /// <summary>
		 /// This DAL object performs all storage work. It is set once per instance and cannot be
		 /// reassigned.
		 /// </summary>
		 private readonly BraveRel.DAL.ProductDistribution dal;
		 
		 public ProductDistribution()
		 {
			// The default constructor is the only way to build this class, and it creates a new
			// DAL object without arguments.
			dal= new BraveRel.DAL.ProductDistribution();
		 }
		 #region 监测是否存在
		/// <summary>
		/// 监测是否存在 
		/// </summary>
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
		   // A missing tran defaults to null, and the DAL receives it as given.
		   return dal.Exists(Id, tran);		
		}
		/// <summary>
		/// 监测是否存在 条件
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The condition string is forwarded untouched. This form has no transaction overload.
			return dal.Exists(where);					
		}
		#endregion
		
		 #region 添加/修改
		 /// <summary>
		 /// 数据保存（没有则新增，有则修改）
		 /// </summary>
		public virtual bool Save(BraveRel.Model.ProductDistribution model)
		{
		    // The null passed here becomes the tran for Exists, Update and Add.
		    return Save(model,null);
		}
		/// <summary>
		/// 数据保存（没有则新增，有则修改）
		/// </summary>
		public virtual bool Save(BraveRel.Model.ProductDistribution model,SqlTransaction tran)
		{
		   // The existence check is given tran too, so it sees rows written earlier in that
		   // transaction. An Id with no matching row goes to Add.
		   if(Exists(model.Id, tran))
			{
			   // This dispatches virtually, so overriding Update(model, tran) also alters Save.
			   return Update(model,tran);
			}
			else
			{
			   // A model with Id still at 0 reaches Add unless a row with Id 0 exists.
			   return Add(model,tran);
			}
			
		}
		#endregion
		
		#region 添加
		/// <summary>
		/// 添加一条新数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductDistribution model)
		{
            // The insert result is the DAL's. No checks on the model are made in this class.
            return dal.Add(model);		
		}
		/// <summary>
		/// 添加一条新数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductDistribution model,SqlTransaction tran)
		{
            return dal.Add(model,tran);		
		}
		#endregion
		
		#region 更新
		/// <summary>
		/// Model updates pass the object. The string updates below pass a SET fragment and a
		/// condition straight through.
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductDistribution model)
		{
		   return dal.Update(model);		
		}
		public virtual bool Update(BraveRel.Model.ProductDistribution model,SqlTransaction tran)
		{
		   return dal.Update(model,tran);		
		}
		/// <summary>
		/// 更新数据 set @setAttSql where @where		
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
		    // Neither fragment is inspected or altered before the DAL receives it.
		    return dal.Update(setAttSql,where);			
		}
		/// <summary>
		/// 更新数据 set @setAttSql where @where
		/// </summary>
		public virtual bool Update(string setAttSql,string where,SqlTransaction tran)
		{
		    return dal.Update(setAttSql,where,tran);			
		}
		#endregion
		
		#region 删除
		public virtual bool Delete(Int64 Id)
		{
		    // This deletes by Int64 key and returns the DAL's flag.
		    return dal.Delete(Id);
		}
		public virtual bool Delete(Int64 Id,SqlTransaction tran)
		{
		    return dal.Delete(Id,tran);
		}
		/// <summary>
		/// 删除列表数据 使用(int,int,int)这种格式，或者更简单的32,3,4这种格式
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
		    // ids is not parsed here; whatever format the DAL accepts is what works.
		    return dal.DeleteList(ids);
		}
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
		    return dal.DeleteList(ids,tran);
		}
		/// <summary>
		/// 根据条件删除所有符合数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
		   // The count comes from the DAL as an int, unlike the bool of the other deletes.
		   return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 根据条件删除所有符合数据
		/// </summary>
		public virtual int DeleteByWhere(string where,SqlTransaction tran)
		{
		   return dal.DeleteByWhere(where,tran);
		}
		#endregion
		
		#region 读取
		public virtual BraveRel.Model.ProductDistribution GetModel(Int64 Id)
		{
		  // The DAL builds this model itself and does not use DataTableToList.
		  return dal.GetModel(Id);
		}
		
		public virtual BraveRel.Model.ProductDistribution GetModel(string strWhere)
		{
		    // Every match is mapped, and then the first is returned. The row order is decided by
		    // the DAL's query.
		    List<BraveRel.Model.ProductDistribution> list=GetModelList(strWhere);
			if(list.Count>0)
			{
			    return list[0];
			}
			// Zero matches give null, so callers must handle it.
			return null;
		}
		
		/// <summary>
		/// 根据条件读取符合数据
		/// </summary>
		public virtual System.Data.DataTable GetList(string strWhere)
		{
		   return dal.GetList(strWhere);
		}
		
		/// <summary>
		/// 根据条件读取符合数据，要前top条
		/// </summary>
		public virtual System.Data.DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
		    return dal.GetList(top, fileNames, strWhere, orderBy);
		}
		
		public virtual List<BraveRel.Model.ProductDistribution> GetModelList()
		{
		    // This goes to the DAL directly with an empty condition, so an override of
		    // GetList(string) has no effect here.
		    System.Data.DataTable dt =dal.GetList("");
			return DataTableToList(dt);
		}
		
		public virtual List<BraveRel.Model.ProductDistribution> GetModelList(string strWhere)
		{
		    System.Data.DataTable dt =dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		
		public virtual List<BraveRel.Model.ProductDistribution> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
		    System.Data.DataTable dt =dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
		
		public virtual List<BraveRel.Model.ProductDistribution> GetModelList(string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
		{
		    // The DAL sets Counts, and it is returned as it is.
		    System.Data.DataTable dt =dal.GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 数据表实体映射
        /// time:2015/6/5 15:06:12
		/// </summary>
		public virtual List<BraveRel.Model.ProductDistribution> DataTableToList(System.Data.DataTable dt)
		{
		    // Starting with an empty list means an empty table returns an empty list. A null table
		    // throws on dt.Rows.
		    List<BraveRel.Model.ProductDistribution> modelList = new List<BraveRel.Model.ProductDistribution>();
			int rowsCount = dt.Rows.Count; 
			if(rowsCount>0)
			{
				BraveRel.Model.ProductDistribution model;
				for (int i=0;i<rowsCount;i++)
				{
                    
                       model = new BraveRel.Model.ProductDistribution();                        
                        if(dt.Rows[i]["Id"].ToString()!="")
                        {
                           // A NULL Id becomes "" via DBNull.ToString() and is skipped. Text that
                           // is not a valid Int64 makes Int64.Parse throw, and the whole mapping
                           // fails.
                           model.Id = Int64.Parse(dt.Rows[i]["Id"].ToString());
                        }
                        if(dt.Rows[i]["ManufacturersId"].ToString()!="")
                        {
                           // ManufacturersId and CustomerId expect Guid text, and ProductId
                           // expects Int64 text. An empty cell leaves each one unassigned.
                           model.ManufacturersId = Guid.Parse(dt.Rows[i]["ManufacturersId"].ToString());
                        }
                        if(dt.Rows[i]["ProductId"].ToString()!="")
                        {
                           model.ProductId = Int64.Parse(dt.Rows[i]["ProductId"].ToString());
                        }
                        if(dt.Rows[i]["CustomerId"].ToString()!="")
                        {
                           model.CustomerId = Guid.Parse(dt.Rows[i]["CustomerId"].ToString());
                        }
                        if(dt.Rows[i]["Release"].ToString()!="")
                        {
							// Only "1" or "true" in any casing yields true. For example, "1" gives
							// true and "0" gives false, while an empty cell leaves Release
							// unassigned.
							if((dt.Rows[i]["Release"].ToString()=="1")||(dt.Rows[i]["Release"].ToString().ToLower()=="true"))
							{
							   model.Release = true;
							}
							else
							{
								model.Release = false;
							}
                        }
                     	// Rows are appended in table order, one new model each.
                     	modelList.Add(model);
				}
			}
			return modelList;
		}
		#endregion
		#region 导出表格专用
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Data.DataTable GetAllList()
        {
            // This uses the virtual GetList(string) with an empty condition, so an override there
            // also changes this method.
            return GetList("");
        }
        /// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
        {
            return dal.GetList(strWhere,orderBy,pageSize,pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual System.Data.DataTable GetList(string fldName,string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
        {
            // fldName is handed to the DAL together with the paging arguments. The count returns
            // through the out parameter.
            return dal.GetList(fldName,strWhere,orderBy,pageSize,pageIndex, out Counts);
        }
		
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.ProductDistribution> GetPageData( string strWhere ,string orderBy,int pageSize,int pageIndex)
        {
            // The page is produced from one paged query, mapped with DataTableToList, with each
            // model then copied into pageData.Items.
            BraveRel.Model.PageData<BraveRel.Model.ProductDistribution> pageData = new BraveRel.Model.PageData<BraveRel.Model.ProductDistribution>();
            int recordCounts = 0;
            // This calls the virtual paged GetList, which an override can replace.
            System.Data.DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out recordCounts);
            List<BraveRel.Model.ProductDistribution>  list = DataTableToList(dt);
              foreach (BraveRel.Model.ProductDistribution item in list)
            {
                pageData.Items.Add(item);
            }
            // RecordCount stores the DAL's out count, not the length of Items.
            pageData.RecordCount = recordCounts;
            return pageData;
        }
		#endregion
		
   }
}
