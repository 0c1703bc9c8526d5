/*
 * Serves ProductVisitRecord rows through a thin business layer in which almost every method calls
 * the matching method of the DAL object in dal. Writes go through Add, Update or Save, which tests
 * Exists before choosing one of the other two, and deletes go by Id, by an ids string or by a
 * condition. Reads come back as DataTables, or as models after DataTableToList parses each
 * column's text into long, Guid, int, DateTime, bool or string values. GetPageData pairs one page
 * of models with the total count the DAL reports for the query. All members are virtual, so
 * overriding a helper such as Exists, GetList or DataTableToList also changes every method that
 * calls it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{

	 	//ProductVisitRecord
		public class ProductVisitRecord
	{
   		     
      	/// <summary>
      	/// Read-only reference created by the constructor; all operations of the instance share it.
      	/// </summary>
      	private readonly BraveRel.DAL.ProductVisitRecord dal;
        public ProductVisitRecord()
		{
			dal=new BraveRel.DAL.ProductVisitRecord();
		}
        /// <summary>
        /// dbName is given to the DAL constructor as is; its meaning is defined there.
        /// </summary>
        public ProductVisitRecord(string dbName)
		{
			dal=new BraveRel.DAL.ProductVisitRecord(dbName);
		}
				
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// With a transaction the lookup joins the caller's transaction; with the default null
			// it runs without one.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The condition text is passed through unchanged.
			return dal.Exists(where);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductVisitRecord model)
        {
            // Uses null for the transaction, so the existence check and the write each go to the
            // DAL without one.
            return Save(model, null);
        }

        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ProductVisitRecord model,SqlTransaction tran)
		{
			// Upsert keyed on model.Id. The virtual Exists(long) is given tran, so the check runs
			// in the transaction that the write uses.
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
        public virtual bool Add(BraveRel.Model.ProductVisitRecord model)
        {
            // Skips the existence check that Save makes; an Id already present is left to the DAL
            // and database to handle.
            return dal.Add(model);
        }

        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductVisitRecord model,SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductVisitRecord model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductVisitRecord model,SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
		
		/// <summary>
		/// 非常用方法Update
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			// setAttSql and where travel to the DAL as unchecked text, so the caller decides
			// exactly what is written.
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
			// ids is a single string that is not split or checked here.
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
			// The int result comes from the DAL unchanged, in contrast to the bool of Delete.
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
		/// <returns>ProductVisitRecord</returns>
		public virtual BraveRel.Model.ProductVisitRecord GetModel(long Id)
        {
            return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns>ProductVisitRecord</returns>
        public virtual BraveRel.Model.ProductVisitRecord GetModel(string strWhere)
        {
            // Converts every row that matches and returns the first, so several matches make the
            // result depend on DAL ordering; none gives null.
            List<BraveRel.Model.ProductVisitRecord> modelList = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.ProductVisitRecord> GetModelList()
        {
            // An empty filter string is sent straight to dal.GetList, not through this class's
            // virtual GetList(string).
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProductVisitRecord> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前N条数据
		/// </summary>
		public virtual List<BraveRel.Model.ProductVisitRecord> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得分页数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProductVisitRecord> GetModelList(string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// The DAL sets Counts through the out parameter; only the returned rows are converted.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 将对象转换为实体
        /// </summary>
        public virtual List<BraveRel.Model.ProductVisitRecord> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.ProductVisitRecord> modelList = new List<BraveRel.Model.ProductVisitRecord>();
	        // Throws NullReferenceException for a null dt; a table with no rows yields an empty,
	        // non-null list.
	        int rowsCount=dt.Rows.Count;
	        if (rowsCount > 0)
            {
                BraveRel.Model.ProductVisitRecord model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.ProductVisitRecord();
                    // DBNull.ToString() is an empty string, so a null cell leaves the property at
                    // its default; other text that is not a valid long makes long.Parse throw.
                    if(dt.Rows[n]["Id"].ToString()!="")
                    {
                        model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if(dt.Rows[n]["ManufacturersId"].ToString()!="")
                    {
                    // Guid.Parse accepts only text in a recognised GUID format; anything else
                    // throws FormatException.
                    model.ManufacturersId= Guid.Parse( dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if(dt.Rows[n]["CustomerId"].ToString()!="")
                    {
                    model.CustomerId= Guid.Parse( dt.Rows[n]["CustomerId"].ToString());
                    }
                    // AffiliationId is copied as text, so a DBNull cell becomes an empty string.
                    model.AffiliationId=dt.Rows[n]["AffiliationId"].ToString();
                    if(dt.Rows[n]["ProductId"].ToString()!="")
                    {
                        model.ProductId=long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if(dt.Rows[n]["VisitDate"].ToString()!="")
                    {
                        // VisitDate, VisiteTime and CreateTime are rebuilt by DateTime.Parse from
                        // the cell's ToString() text, so both steps use the current culture's date
                        // format.
                        model.VisitDate=DateTime.Parse(dt.Rows[n]["VisitDate"].ToString());
                    }
                    if(dt.Rows[n]["VisiteTime"].ToString()!="")
                    {
                        model.VisiteTime=DateTime.Parse(dt.Rows[n]["VisiteTime"].ToString());
                    }
                    if(dt.Rows[n]["Source"].ToString()!="")
                    {
                        // Source must be valid int text when present; otherwise int.Parse throws.
                        model.Source=int.Parse(dt.Rows[n]["Source"].ToString());
                    }
                    if(dt.Rows[n]["CreateTime"].ToString()!="")
                    {
                        model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if(dt.Rows[n]["Release"].ToString()!="")
                    {
                        // True only for "1" or a case-insensitive "true"; other non-empty text
                        // such as "0" or "False" gives false, and an empty cell leaves the
                        // default.
                        if( dt.Rows[n]["Release"].ToString()=="1"||dt.Rows[n]["Release"].ToString().ToLower()=="true")
                        {
                            model.Release=true;
                        }
                        else
                        {
                            model.Release=false;
                        }
                    }
                    // Remark, like AffiliationId, becomes an empty string when the cell holds
                    // DBNull.
                    model.Remark=dt.Rows[n]["Remark"].ToString();
                    // One model per row, added in the same order as dt.Rows.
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
        public virtual PageData<BraveRel.Model.ProductVisitRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ProductVisitRecord> pageData = new PageData<BraveRel.Model.ProductVisitRecord>();
            int Counts=0;
            // Goes through the virtual paged GetList of this class, so an override of that method
            // also affects GetPageData.
            DataTable dtOpenCity = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.ProductVisitRecord model in DataTableToList(dtOpenCity))
            {
                pageData.Items.Add(model);
            }
            // The total from the out parameter goes into RecordCount, separate from the number of
            // rows placed in Items.
            pageData.RecordCount = Counts;
            return pageData;
        }
		#endregion  BasicMethod

	}
}
