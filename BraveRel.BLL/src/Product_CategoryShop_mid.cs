/*
 * Manages rows that pair a ProductId with a CategoryId by forwarding each operation to the DAL
 * object in dal. The pair of ids serves as the key: Exists, Delete and GetModel all take both
 * values, and Save picks Update or Add from that two-id check. Readers take a DataTable from the
 * DAL and map it to models through DataTableToList, which reads only those two columns.
 * GetPageData joins one paged query with its total count. Because every method is virtual,
 * overriding Exists, GetList, GetModelList or DataTableToList also changes the methods that call
 * them.
 */
using System.Data;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	 	//Product_CategoryShop_mid
		public class Product_CategoryShop_mid
	{
   		     
      	/// <summary>
      	/// Fixed by the constructor and shared by every later call on this instance.
      	/// </summary>
      	private readonly BraveRel.DAL.Product_CategoryShop_mid dal;
        public Product_CategoryShop_mid()
		{
			dal=new BraveRel.DAL.Product_CategoryShop_mid();
		}
        /// <summary>
        /// dbName is handed to the DAL constructor unchanged.
        /// </summary>
        public Product_CategoryShop_mid(string dbName)
		{
			dal=new BraveRel.DAL.Product_CategoryShop_mid(dbName);
		}
				
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long ProductId,long CategoryId, SqlTransaction tran = null)
		{
			// Both ids together identify the row; tran lets the check join the caller's
			// transaction and defaults to null.
			return dal.Exists(ProductId,CategoryId, tran);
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
        public virtual bool Save(BraveRel.Model.Product_CategoryShop_mid model)
        {
            // Sends a null transaction, so the check and the write each reach the DAL without one.
            return Save(model, null);
        }

        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.Product_CategoryShop_mid model,SqlTransaction tran)
		{
			// Upsert keyed on both ids: a pair already present goes to Update, a new pair goes to
			// Add. The virtual Exists is given tran, so the check runs in the write's transaction.
			if(Exists(model.ProductId,model.CategoryId, tran))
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
        public virtual bool Add(BraveRel.Model.Product_CategoryShop_mid model)
        {
            // Inserts with no existence check; Save is the method that tests the pair first.
            return dal.Add(model);
        }

        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Product_CategoryShop_mid model,SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Product_CategoryShop_mid model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Product_CategoryShop_mid model,SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
		
		/// <summary>
		/// 非常用方法Update
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			// The SET and WHERE fragments reach the DAL as raw text with no checks here.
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
		public virtual bool Delete(long ProductId,long CategoryId)
		{
			
			// Both ids are required; deleting a single row needs the full pair.
			return dal.Delete(ProductId,CategoryId);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long ProductId,long CategoryId,SqlTransaction tran)
		{
			
			return dal.Delete(ProductId,CategoryId,tran);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// Takes one ids string even though rows are keyed by two ids; how the DAL reads that
			// string is not defined here.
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
			// Returns the DAL's int, unlike the bool from Delete.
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
		/// <param name="ProductId"></param>
		/// <param name="CategoryId"></param>
		/// <returns>Product_CategoryShop_mid</returns>
		public virtual BraveRel.Model.Product_CategoryShop_mid GetModel(long ProductId,long CategoryId)
        {
            return dal.GetModel(ProductId,CategoryId);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns>Product_CategoryShop_mid</returns>
        public virtual BraveRel.Model.Product_CategoryShop_mid GetModel(string strWhere)
        {
            // Builds models for every match through the virtual GetModelList and returns the
            // first, or null when nothing matches.
            List<BraveRel.Model.Product_CategoryShop_mid> modelList = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.Product_CategoryShop_mid> GetModelList()
        {
            // Passes an empty filter string straight to dal.GetList rather than through this
            // class's virtual GetList(string).
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.Product_CategoryShop_mid> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前N条数据
		/// </summary>
		public virtual List<BraveRel.Model.Product_CategoryShop_mid> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得分页数据列表
		/// </summary>
		public virtual List<BraveRel.Model.Product_CategoryShop_mid> GetModelList(string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is set by the DAL through the out parameter before the rows are converted.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 将对象转换为实体
        /// </summary>
        public virtual List<BraveRel.Model.Product_CategoryShop_mid> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.Product_CategoryShop_mid> modelList = new List<BraveRel.Model.Product_CategoryShop_mid>();
	        // A null dt throws here; zero rows give an empty list.
	        int rowsCount=dt.Rows.Count;
	        if (rowsCount > 0)
            {
                BraveRel.Model.Product_CategoryShop_mid model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.Product_CategoryShop_mid();
                    // An empty ToString() means DBNull, so that id keeps its default; other text
                    // must be a valid long, or long.Parse throws FormatException or
                    // OverflowException.
                    if(dt.Rows[n]["ProductId"].ToString()!="")
                    {
                        model.ProductId=long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if(dt.Rows[n]["CategoryId"].ToString()!="")
                    {
                        model.CategoryId=long.Parse(dt.Rows[n]["CategoryId"].ToString());
                    }
                    // One model per row in dt.Rows order; columns other than ProductId and
                    // CategoryId are not read.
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
        public virtual PageData<BraveRel.Model.Product_CategoryShop_mid> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.Product_CategoryShop_mid> pageData = new PageData<BraveRel.Model.Product_CategoryShop_mid>();
            int Counts=0;
            // Uses this class's virtual paged GetList, so an override of that method changes what
            // GetPageData returns.
            DataTable dtOpenCity = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.Product_CategoryShop_mid model in DataTableToList(dtOpenCity))
            {
                pageData.Items.Add(model);
            }
            // RecordCount takes the total reported through Counts, while Items holds only the rows
            // of this page.
            pageData.RecordCount = Counts;
            return pageData;
        }
		#endregion  BasicMethod

	}
}
