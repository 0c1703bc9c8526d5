/*
 * Business-layer wrapper for carousel records. It forwards existence checks, inserts, updates,
 * deletes and queries to the BraveRel.DAL.Carousel instance held in one field. Reads that return
 * models pass through DataTableToList, which builds BraveRel.Model.Carousel objects from DataTable
 * columns by name. Save first calls Exists with the caller's transaction, then picks Update or
 * Add. GetPageData joins a paged DataTable query and its out count into one PageData result. Every
 * member is virtual, and internal calls such as Save to Exists, Update and Add use virtual
 * dispatch, so a subclass override of any step takes effect inside the other methods.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace BraveRel.BLL{
	/// <summary>
	///轮播图表业务逻辑
	///时间:2015/8/29 21:07:58
	/// </summary>
    public class Carousel
    {
		 /// <summary>
		 /// Data-access object that receives every call. It is created once in the constructor and
		 /// is readonly, so each BLL instance keeps its own DAL object for its whole lifetime.
		 /// </summary>
		 private readonly BraveRel.DAL.Carousel dal;
		 
		 public Carousel()
		 {
			// No connection or transaction is bound here. Transactions arrive per call through the
			// optional tran parameters.
			dal= new BraveRel.DAL.Carousel();
		 }
		 #region 监测是否存在
		/// <summary>
		/// 监测是否存在 
		/// </summary>
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
		   // tran defaults to null and is forwarded as given, so callers without a transaction
		   // simply omit it.
		   return dal.Exists(Id, tran);		
		}
		/// <summary>
		/// 监测是否存在 条件
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The condition text goes to the DAL unchanged. This condition form has no transaction
			// overload.
			return dal.Exists(where);					
		}
		#endregion
		
		 #region 添加/修改
		 /// <summary>
		 /// 数据保存（没有则新增，有则修改）
		 /// </summary>
		public virtual bool Save(BraveRel.Model.Carousel model)
		{
		    // Passing null makes the two-argument Save run Exists, Update and Add all with a null
		    // transaction.
		    return Save(model,null);
		}
		/// <summary>
		/// 数据保存（没有则新增，有则修改）
		/// </summary>
		public virtual bool Save(BraveRel.Model.Carousel model,SqlTransaction tran)
		{
		   // The existence check is given tran too, so it sees rows written earlier in that
		   // transaction. An Id with no matching row goes to Add.
		   if(Exists(model.Id, tran))
			{
			   // This call resolves to the virtual Update(model, tran), so an override of that
			   // overload also changes what Save does.
			   return Update(model,tran);
			}
			else
			{
			   // This branch is also taken when model.Id still holds its default value, provided
			   // no row has that Id.
			   return Add(model,tran);
			}
			
		}
		#endregion
		
		#region 添加
		/// <summary>
		/// 添加一条新数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Carousel model)
		{
            // The bool comes straight from the DAL. This layer adds no validation or defaulting of
            // model fields before the insert.
            return dal.Add(model);		
		}
		/// <summary>
		/// 添加一条新数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Carousel model,SqlTransaction tran)
		{
            return dal.Add(model,tran);		
		}
		#endregion
		
		#region 更新
		/// <summary>
		/// The model overloads pass the whole object, while the string overloads below pass a SET
		/// fragment and a condition. In every case the result flag is the DAL's.
		/// </summary>
		public virtual bool Update(BraveRel.Model.Carousel model)
		{
		   return dal.Update(model);		
		}
		public virtual bool Update(BraveRel.Model.Carousel model,SqlTransaction tran)
		{
		   return dal.Update(model,tran);		
		}
		/// <summary>
		/// 更新数据 set @setAttSql where @where		
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
		    // Both fragments are forwarded verbatim and are never parsed or checked in this class.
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
		/// <summary>
		/// Deletion by key. The success flag comes from the DAL.
		/// </summary>
		public virtual bool Delete(Int64 Id)
		{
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
		    // The ids string is not split or validated here, so the accepted formats from the
		    // summary depend entirely on the DAL.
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
		   // Unlike the other delete overloads, this one returns an int from the DAL rather than a
		   // bool.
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
		/// <summary>
		/// The DAL builds this model itself, so the parsing rules in DataTableToList do not apply
		/// to this read.
		/// </summary>
		public virtual BraveRel.Model.Carousel GetModel(Int64 Id)
		{
		  return dal.GetModel(Id);
		}
		
		public virtual BraveRel.Model.Carousel GetModel(string strWhere)
		{
		    // Every matching row is loaded and mapped, and only the first is kept. Which row
		    // counts as first depends on the order of the DAL's result.
		    List<BraveRel.Model.Carousel> list=GetModelList(strWhere);
			if(list.Count>0)
			{
			    return list[0];
			}
			// No match returns null rather than throwing, so callers must check for null.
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

	    /// <summary>
        /// 获取列表
        /// </summary>
        public virtual List<BraveRel.Model.Carousel> GetModelList()
        {
            // This calls the DAL directly with an empty condition instead of this class's virtual
            // GetList. An override of GetList(string) therefore does not reach this method.
            System.Data.DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

	    /// <summary>
        /// 获取列表
        /// </summary>
        public virtual List<BraveRel.Model.Carousel> GetModelList(string strWhere)
        {
            System.Data.DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public virtual List<BraveRel.Model.Carousel> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            System.Data.DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

		
		public virtual List<BraveRel.Model.Carousel> GetModelList(string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
		{
		    // Counts is filled by the DAL's out parameter and handed back as it is.
		    System.Data.DataTable dt =dal.GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 数据表实体映射
        /// time:2015/8/29 21:07:58
		/// </summary>
		public virtual List<BraveRel.Model.Carousel> DataTableToList(System.Data.DataTable dt)
		{
		    // The list exists before any row is read, so an empty table yields an empty list and
		    // never null. A null table throws at dt.Rows.
		    List<BraveRel.Model.Carousel> modelList = new List<BraveRel.Model.Carousel>();
			int rowsCount = dt.Rows.Count; 
			if(rowsCount>0)
			{
				BraveRel.Model.Carousel model;
				for (int i=0;i<rowsCount;i++)
				{
                    
                       model = new BraveRel.Model.Carousel();                        
                        // DBNull.ToString() returns an empty string, so a NULL Id leaves model.Id
                        // unassigned. Any other text must parse as Int64, and a parse failure
                        // throws and aborts the whole conversion.
                        if(dt.Rows[i]["Id"].ToString()!="")
                        {
                           model.Id = Int64.Parse(dt.Rows[i]["Id"].ToString());
                        }
                         
                           // Text columns skip the empty check, so a NULL cell becomes "" rather
                           // than null.
                           model.SlideImg= dt.Rows[i]["SlideImg"].ToString();
                         
                           model.SlideImgMobile= dt.Rows[i]["SlideImgMobile"].ToString();
                        if(dt.Rows[i]["IsLink"].ToString()!="")
                        {
							// Only "1" or "true" in any casing sets true; for example, "True"
							// lowercases to "true". A value of "0", "False" or any other non-empty
							// text gives false, and an empty cell leaves IsLink unassigned.
							if((dt.Rows[i]["IsLink"].ToString()=="1")||(dt.Rows[i]["IsLink"].ToString().ToLower()=="true"))
							{
							   model.IsLink = true;
							}
							else
							{
								model.IsLink = false;
							}
                        }
                         
                           model.ItemId= dt.Rows[i]["ItemId"].ToString();
                        if(dt.Rows[i]["Type"].ToString()!="")
                        {
                           // Non-numeric text or a value outside the Int32 range makes Int32.Parse
                           // throw.
                           model.Type = Int32.Parse(dt.Rows[i]["Type"].ToString());
                        }
                         
                           model.Creater= dt.Rows[i]["Creater"].ToString();
                        if(dt.Rows[i]["CreateTime"].ToString()!="")
                        {
                           // DateTime.Parse reads with the current culture, the same culture that
                           // ToString used to format a DateTime cell. Both steps therefore agree
                           // within one process.
                           model.CreateTime = DateTime.Parse(dt.Rows[i]["CreateTime"].ToString());
                        }
                        if(dt.Rows[i]["UpdateTime"].ToString()!="")
                        {
                           model.UpdateTime = DateTime.Parse(dt.Rows[i]["UpdateTime"].ToString());
                        }
                        if(dt.Rows[i]["Release"].ToString()!="")
                        {
							// This uses the same rule as IsLink: "1" or "true" in any casing gives
							// true, and other non-empty text gives false.
							if((dt.Rows[i]["Release"].ToString()=="1")||(dt.Rows[i]["Release"].ToString().ToLower()=="true"))
							{
							   model.Release = true;
							}
							else
							{
								model.Release = false;
							}
                        }
                        if(dt.Rows[i]["OrderIndex"].ToString()!="")
                        {
                           // OrderIndex is parsed as Int32, and an empty cell leaves it
                           // unassigned.
                           model.OrderIndex = Int32.Parse(dt.Rows[i]["OrderIndex"].ToString());
                        }
                         
                           model.Remark= dt.Rows[i]["Remark"].ToString();
                        // BeginTime and EndTime are each optional. A NULL leaves that property
                        // unassigned instead of failing.
                        if(dt.Rows[i]["BeginTime"].ToString()!="")
                        {
                           model.BeginTime = DateTime.Parse(dt.Rows[i]["BeginTime"].ToString());
                        }
                        if(dt.Rows[i]["EndTime"].ToString()!="")
                        {
                           model.EndTime = DateTime.Parse(dt.Rows[i]["EndTime"].ToString());
                        }
                     	// Each row gets a fresh model object, so the list keeps the table's row
                     	// order.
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
            // This goes through the virtual GetList(string) with an empty condition, so an
            // override of that method changes this export too.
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
            // fldName is passed ahead of the other arguments to the DAL's column-selecting paged
            // query. The count again comes back through the out parameter.
            return dal.GetList(fldName,strWhere,orderBy,pageSize,pageIndex, out Counts);
        }
		
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.Carousel> GetPageData( string strWhere ,string orderBy,int pageSize,int pageIndex)
        {
            // The page is built by running the paged query, mapping its rows with DataTableToList,
            // and then appending each model to pageData.Items.
            BraveRel.Model.PageData<BraveRel.Model.Carousel> pageData = new BraveRel.Model.PageData<BraveRel.Model.Carousel>();
            int recordCounts = 0;
            // This calls the virtual paged GetList, so an override there also shapes GetPageData.
            System.Data.DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out recordCounts);
            List<BraveRel.Model.Carousel>  list = DataTableToList(dt);
              foreach (BraveRel.Model.Carousel item in list)
            {
                pageData.Items.Add(item);
            }
            // RecordCount takes the DAL's out count as reported. It is set independently of how
            // many items this page holds.
            pageData.RecordCount = recordCounts;
            return pageData;
        }
		#endregion
		
   }
}
