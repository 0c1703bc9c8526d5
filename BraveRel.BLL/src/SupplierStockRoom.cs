/*
 * Business-layer wrapper for supplier stock-room records, keyed by Guid. It delegates every
 * operation to a BraveRel.DAL.SupplierStockRoom built by either of two constructors, one of which
 * passes a database name through. Save calls Exists with the caller's transaction and then chooses
 * Update or Add. Model reads send the DAL's DataTable through DataTableToList, which fills
 * BraveRel.Model.SupplierStockRoom column by column, skipping empty cells for typed fields.
 * GetPageData joins one paged query with its out count in a PageData. All members are virtual, and
 * the internal calls dispatch through them.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace BraveRel.BLL{
	/// <summary>
	///商户库房表业务逻辑
	///时间:2015/6/5 15:52:39
	/// </summary>
    public class SupplierStockRoom
    {
		 /// <summary>
		 /// Each constructor assigns this field once. Every later call on the instance goes to this
		 /// same DAL object.
		 /// </summary>
		 private readonly BraveRel.DAL.SupplierStockRoom dal;
		 
		 public SupplierStockRoom()
		 {
			// This variant builds the DAL without arguments.
			dal= new BraveRel.DAL.SupplierStockRoom();
		 }
		 
		 public SupplierStockRoom(string  dbName)
		 {
			// dbName is not checked here and is handed to the DAL constructor as given. What it
			// selects is decided by the DAL.
			dal= new BraveRel.DAL.SupplierStockRoom(dbName);
		 }
		 
		 
		 #region 监测是否存在
		/// <summary>
		/// 监测是否存在 
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
		   // Guid key and tran, null when omitted, are passed on unchanged.
		   return dal.Exists(Id, tran);		
		}
		/// <summary>
		/// 监测是否存在 条件
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The condition is forwarded as written. This form has no transactional counterpart.
			return dal.Exists(where);					
		}
		#endregion
		
		 #region 添加/修改
		 /// <summary>
		 /// 数据保存（没有则新增，有则修改）
		 /// </summary>
		public virtual bool Save(BraveRel.Model.SupplierStockRoom model)
		{
		    // The explicit null becomes the transaction for Exists, Update and Add in the
		    // two-argument overload.
		    return Save(model,null);
		}
		/// <summary>
		/// 数据保存（没有则新增，有则修改）
		/// </summary>
		public virtual bool Save(BraveRel.Model.SupplierStockRoom model,SqlTransaction tran)
		{
		   // The existence check is given tran too, so it sees rows written earlier in that
		   // transaction. An Id with no matching row goes to Add.
		   if(Exists(model.Id, tran))
			{
			   // This is a virtual call, so overriding Update(model, tran) also changes Save.
			   return Update(model,tran);
			}
			else
			{
			   // A model whose Id is Guid.Empty comes here too, if no row carries that Id.
			   return Add(model,tran);
			}
			
		}
		#endregion
		
		#region 添加
		/// <summary>
		/// 添加一条新数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SupplierStockRoom model)
		{
            // The DAL reports success. The model is not validated or defaulted in this class.
            return dal.Add(model);		
		}
		/// <summary>
		/// 添加一条新数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SupplierStockRoom model,SqlTransaction tran)
		{
            return dal.Add(model,tran);		
		}
		#endregion
		
		#region 更新
		/// <summary>
		/// Model updates forward the object. The string updates below forward a SET fragment and a
		/// condition untouched.
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplierStockRoom model)
		{
		   return dal.Update(model);		
		}
		public virtual bool Update(BraveRel.Model.SupplierStockRoom model,SqlTransaction tran)
		{
		   return dal.Update(model,tran);		
		}
		/// <summary>
		/// 更新数据 set @setAttSql where @where		
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
		    // Neither setAttSql nor where is examined before reaching the DAL.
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
		public virtual bool Delete(Guid Id)
		{
		    // This deletes by Guid key and returns the DAL's flag.
		    return dal.Delete(Id);
		}
		public virtual bool Delete(Guid Id,SqlTransaction tran)
		{
		    return dal.Delete(Id,tran);
		}
		/// <summary>
		/// 删除列表数据 使用(int,int,int)这种格式，或者更简单的32,3,4这种格式
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
		    // ids goes to the DAL unparsed, so its accepted format is set there.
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
		   // The result is the DAL's int, unlike the bool returned by Delete and DeleteList.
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
		public virtual BraveRel.Model.SupplierStockRoom GetModel(Guid Id)
		{
		  // The DAL maps this single row itself, so DataTableToList's rules do not apply.
		  return dal.GetModel(Id);
		}
		
		public virtual BraveRel.Model.SupplierStockRoom GetModel(string strWhere)
		{
		    // All matches are mapped and only the first is returned. The order of rows comes from
		    // the DAL.
		    List<BraveRel.Model.SupplierStockRoom> list=GetModelList(strWhere);
			if(list.Count>0)
			{
			    return list[0];
			}
			// No match returns null instead of throwing.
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
		
		public virtual List<BraveRel.Model.SupplierStockRoom> GetModelList()
		{
		    // The empty condition goes straight to the DAL, bypassing this class's virtual
		    // GetList(string) and any override of it.
		    System.Data.DataTable dt =dal.GetList("");
			return DataTableToList(dt);
		}
		
		public virtual List<BraveRel.Model.SupplierStockRoom> GetModelList(string strWhere)
		{
		    System.Data.DataTable dt =dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		
		public virtual List<BraveRel.Model.SupplierStockRoom> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
		    System.Data.DataTable dt =dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
		
		public virtual List<BraveRel.Model.SupplierStockRoom> GetModelList(string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
		{
		    // The DAL fills Counts, and the value is passed back untouched.
		    System.Data.DataTable dt =dal.GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 数据表实体映射
        /// time:2015/6/5 15:52:39
		/// </summary>
		public virtual List<BraveRel.Model.SupplierStockRoom> DataTableToList(System.Data.DataTable dt)
		{
		    // The list exists before the loop, so no rows gives an empty list. A null dt throws on
		    // its Rows property.
		    List<BraveRel.Model.SupplierStockRoom> modelList = new List<BraveRel.Model.SupplierStockRoom>();
			int rowsCount = dt.Rows.Count; 
			if(rowsCount>0)
			{
				BraveRel.Model.SupplierStockRoom model;
				for (int i=0;i<rowsCount;i++)
				{
                    
                       model = new BraveRel.Model.SupplierStockRoom();                        
                        if(dt.Rows[i]["Id"].ToString()!="")
                        {
                           // A NULL cell stringifies to "" and is skipped. Otherwise the text must
                           // be a valid Guid, or Guid.Parse throws and the whole conversion
                           // aborts.
                           model.Id = Guid.Parse(dt.Rows[i]["Id"].ToString());
                        }
                        if(dt.Rows[i]["ManufacturersId"].ToString()!="")
                        {
                           model.ManufacturersId = Guid.Parse(dt.Rows[i]["ManufacturersId"].ToString());
                        }
                        if(dt.Rows[i]["CustomerId"].ToString()!="")
                        {
                           model.CustomerId = Guid.Parse(dt.Rows[i]["CustomerId"].ToString());
                        }
                         
                           // RoomNo, RoomName, Address, StoreManager, Remark and Creater are
                           // copied without checks, so NULL arrives as "".
                           model.RoomNo= dt.Rows[i]["RoomNo"].ToString();
                       
                           model.RoomName= dt.Rows[i]["RoomName"].ToString();
                        if(dt.Rows[i]["RoomSize"].ToString()!="")
                        {
                           // RoomSize parses as Int32 and AreaId as Int64. An empty cell leaves
                           // each unassigned, and non-numeric text throws.
                           model.RoomSize = Int32.Parse(dt.Rows[i]["RoomSize"].ToString());
                        }
                        if(dt.Rows[i]["AreaId"].ToString()!="")
                        {
                           model.AreaId = Int64.Parse(dt.Rows[i]["AreaId"].ToString());
                        }
                         
                           model.Address= dt.Rows[i]["Address"].ToString();
                       
                           model.StoreManager= dt.Rows[i]["StoreManager"].ToString();
                       
                           model.Remark= dt.Rows[i]["Remark"].ToString();
                        if(dt.Rows[i]["Release"].ToString()!="")
                        {
							// Release is true only for "1" or "true" in any casing. For example,
							// "TRUE" matches after lowercasing, while "0" gives false.
							if((dt.Rows[i]["Release"].ToString()=="1")||(dt.Rows[i]["Release"].ToString().ToLower()=="true"))
							{
							   model.Release = true;
							}
							else
							{
								model.Release = false;
							}
                        }
                        if(dt.Rows[i]["IsDefault"].ToString()!="")
                        {
							// IsDefault follows the same rule. An empty cell leaves it unassigned
							// rather than false.
							if((dt.Rows[i]["IsDefault"].ToString()=="1")||(dt.Rows[i]["IsDefault"].ToString().ToLower()=="true"))
							{
							   model.IsDefault = true;
							}
							else
							{
								model.IsDefault = false;
							}
                        }
                        if(dt.Rows[i]["CreateTime"].ToString()!="")
                        {
                           // DateTime.Parse uses the current culture, which is also what ToString
                           // used on a DateTime cell, so the value round-trips in one process.
                           model.CreateTime = DateTime.Parse(dt.Rows[i]["CreateTime"].ToString());
                        }
                         
                           model.Creater= dt.Rows[i]["Creater"].ToString();
                     	// Each row adds one new model in table order.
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
            // This goes through the virtual GetList(string) with an empty condition, so overriding
            // that method changes this export.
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
            // fldName leads the argument list passed to the DAL. The total is returned through the
            // out parameter.
            return dal.GetList(fldName,strWhere,orderBy,pageSize,pageIndex, out Counts);
        }
		
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.SupplierStockRoom> GetPageData( string strWhere ,string orderBy,int pageSize,int pageIndex)
        {
            // The page is made from one paged query, mapped by DataTableToList, with each model
            // then added to pageData.Items.
            BraveRel.Model.PageData<BraveRel.Model.SupplierStockRoom> pageData = new BraveRel.Model.PageData<BraveRel.Model.SupplierStockRoom>();
            int recordCounts = 0;
            // This is a virtual call to the paged GetList, so an override there reshapes
            // GetPageData.
            System.Data.DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out recordCounts);
            List<BraveRel.Model.SupplierStockRoom>  list = DataTableToList(dt);
              foreach (BraveRel.Model.SupplierStockRoom item in list)
            {
                pageData.Items.Add(item);
            }
            // RecordCount keeps the DAL's out value, set independently of how many models Items
            // holds.
            pageData.RecordCount = recordCounts;
            return pageData;
        }
		#endregion
		
   }
}
