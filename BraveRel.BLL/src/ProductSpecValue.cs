/*
 * Exposes ProductSpecValue rows to callers by forwarding nearly every call to the DAL object held
 * in dal and returning its result unchanged. Only a few methods add logic of their own. Save picks
 * Update or Add from an Exists check. The list and single-object readers take a DataTable from the
 * DAL and build models with DataTableToList. GetPageData combines a paged query with that
 * conversion. Every member is virtual, so a subclass that overrides Exists, GetModelList, GetList
 * or DataTableToList also changes the methods that call them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{

	 	//ProductSpecValue
		public class ProductSpecValue
	{
   		     
      	/// <summary>
      	/// Assigned only in a constructor and read-only afterwards, so an instance uses the same
      	/// DAL object, and the same database choice, for all of its calls.
      	/// </summary>
      	private readonly BraveRel.DAL.ProductSpecValue dal;
        public ProductSpecValue()
		{
			dal=new BraveRel.DAL.ProductSpecValue();
		}
        /// <summary>
        /// dbName is passed straight to the DAL constructor, which decides what it selects; the
        /// parameterless constructor above leaves that choice to the DAL's default constructor.
        /// </summary>
        public ProductSpecValue(string dbName)
		{
			dal=new BraveRel.DAL.ProductSpecValue(dbName);
		}
				
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Giving tran lets the check run inside the caller's transaction; with the default
			// null the DAL receives no transaction.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The where text reaches the DAL as given; nothing here checks or changes it.
			return dal.Exists(where);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductSpecValue model)
        {
            // Both the Exists check and the chosen write receive null as their transaction.
            return Save(model, null);
        }

        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ProductSpecValue model,SqlTransaction tran)
		{
			// Upsert keyed on model.Id. The check calls the virtual Exists(long) with tran, so it
			// sees rows written earlier in that transaction, and overriding Exists changes which
			// branch runs.
			if(Exists(model.Id, tran))
			{
				return this.Update(model,tran);
			}
			else{
				return this.Add(model,tran);
			}
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductSpecValue model)
        {
            // Inserts without the existence check that Save makes, so passing an Id that is
            // already stored leaves the outcome to the DAL and the database.
            return dal.Add(model);
        }

        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductSpecValue model,SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductSpecValue model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductSpecValue model,SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
		
		/// <summary>
		/// 非常用方法Update
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			// setAttSql and where are handed to the DAL unchanged as text fragments; their content
			// is the caller's responsibility.
			return dal.Update(setAttSql,where);
		}
		/// <summary>
		/// 非常用方法Update
		/// </summary>
		public virtual bool Update(string setAttSql,string where,SqlTransaction tran)
		{
			return dal.Update(setAttSql,where,tran);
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
		public virtual bool Delete(long Id,SqlTransaction tran)
		{
			
			return dal.Delete(Id,tran);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids arrives as one string and is not parsed here, so its format is whatever the DAL
			// accepts.
			return dal.DeleteList(ids);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
			return dal.DeleteList(ids,tran);
		}
		
		
		 
		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Unlike Delete and DeleteList, this returns the DAL's int rather than a bool.
			return dal.DeleteByWhere(where);
		}	 
		 
		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where,SqlTransaction tran)
		{
			return dal.DeleteByWhere(where,tran);
		}
		
		
			
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		/// <param name="Id"></param>
		/// <returns>ProductSpecValue</returns>
		public virtual BraveRel.Model.ProductSpecValue GetModel(long Id)
        {
            return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns>ProductSpecValue</returns>
        public virtual BraveRel.Model.ProductSpecValue GetModel(string strWhere)
        {
            // Loads every row matching strWhere through the virtual GetModelList and keeps the
            // first, so with several matches the result follows the DAL's row order; no match
            // gives null rather than an exception.
            List<BraveRel.Model.ProductSpecValue> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            return null;
        }		
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得前N条数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			return dal.GetList(top, fileNames, strWhere,  orderBy);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductSpecValue> GetModelList()
        {
            // Uses an empty filter string and calls dal.GetList directly rather than this class's
            // virtual GetList(string), so an override of that method does not affect this one.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProductSpecValue> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前N条数据
		/// </summary>
		public virtual List<BraveRel.Model.ProductSpecValue> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得分页数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProductSpecValue> GetModelList(string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 将对象转换为实体
        /// </summary>
        public virtual List<BraveRel.Model.ProductSpecValue> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.ProductSpecValue> modelList = new List<BraveRel.Model.ProductSpecValue>();
	        // A null dt throws NullReferenceException here; an empty table skips the loop and the
	        // new empty list is returned, so the result is not null.
	        int rowsCount=dt.Rows.Count;
	        if (rowsCount > 0)
            {
                BraveRel.Model.ProductSpecValue model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.ProductSpecValue();
                    // A null cell holds DBNull, whose ToString() is an empty string, so that
                    // column keeps the model's default; other text must parse as a long, or
                    // long.Parse throws FormatException, or OverflowException when out of range.
                    if(dt.Rows[n]["Id"].ToString()!="")
                    {
                        model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // Text columns are copied without a check, so a DBNull cell becomes an empty
                    // string rather than null.
                    model.Value=dt.Rows[n]["Value"].ToString();
                    if(dt.Rows[n]["OrderIndex"].ToString()!="")
                    {
                        model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if(dt.Rows[n]["Release"].ToString()!="")
                    {
                        // The flag is true only for "1" or a case-insensitive "true"; any other
                        // non-empty text, for example "0", "False" or "yes", sets false. A Boolean
                        // cell prints as True or False, which the ToLower comparison handles.
                        if( dt.Rows[n]["Release"].ToString()=="1"||dt.Rows[n]["Release"].ToString().ToLower()=="true")
                        {
                            model.Release=true;
                        }
                        else
                        {
                            model.Release=false;
                        }
                    }
                    model.AffiliationId=dt.Rows[n]["AffiliationId"].ToString();
                    // IsCustom uses the same rule as Release: "1" or "true" in any case gives
                    // true, other non-empty text gives false, and an empty cell leaves the
                    // default.
                    if(dt.Rows[n]["IsCustom"].ToString()!="")
                    {
                        if( dt.Rows[n]["IsCustom"].ToString()=="1"||dt.Rows[n]["IsCustom"].ToString().ToLower()=="true")
                        {
                            model.IsCustom=true;
                        }
                        else
                        {
                            model.IsCustom=false;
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
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
		}
		
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(fldName,strWhere,orderBy, pageSize, pageIndex, out Counts);
		}
        /// <summary>
        /// 获取一个页面实体
        /// </summary>
        public virtual PageData<BraveRel.Model.ProductSpecValue> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ProductSpecValue> pageData = new PageData<BraveRel.Model.ProductSpecValue>();
            // The 0 is overwritten through the out argument before it is read.
            int Counts=0;
            // Calls this class's virtual paged GetList rather than dal, so an override of that
            // method also shapes GetPageData.
            DataTable dtOpenCity = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.ProductSpecValue model in DataTableToList(dtOpenCity))
            {
                pageData.Items.Add(model);
            }
            // RecordCount is the total the DAL reported through Counts, while Items holds only the
            // rows that call returned.
            pageData.RecordCount = Counts;
            return pageData;
        }
		#endregion  BasicMethod

	}
}
