/*
 * Gives callers access to ProductVisible rows by forwarding each basic operation to one DAL
 * instance held in dal. Reads come back either as the DAL's DataTable or as typed models.
 * DataTableToList parses each column from its text, turning ids into Guid, long and int values and
 * a flag into bool. Save combines Exists with Update or Add, GetModel(string) keeps the first
 * model of a filtered list, and GetPageData fills a PageData from a paged query plus its total
 * count. Since all methods are virtual, overriding one of these building blocks changes every
 * method that calls it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{

	 	//ProductVisible
		public class ProductVisible
	{
   		     
      	/// <summary>
      	/// Set once by whichever constructor runs and not replaced, so every call on the instance
      	/// goes through the same DAL object.
      	/// </summary>
      	private readonly BraveRel.DAL.ProductVisible dal;
        public ProductVisible()
		{
			dal=new BraveRel.DAL.ProductVisible();
		}
        /// <summary>
        /// What dbName selects is decided by the DAL constructor; nothing here checks it.
        /// </summary>
        public ProductVisible(string dbName)
		{
			dal=new BraveRel.DAL.ProductVisible(dbName);
		}
				
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran reaches the DAL, so a check made with it sees the same transaction as a write
			// made with it; null is the default.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// Accepts a raw condition string and passes it through unchanged.
			return dal.Exists(where);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductVisible model)
        {
            // Supplies a null transaction, so neither the check nor the write runs inside a caller
            // transaction.
            return Save(model, null);
        }

        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ProductVisible model,SqlTransaction tran)
		{
			// Chooses Update when a row with model.Id exists and Add otherwise. Exists(long) is
			// virtual and is given tran, so the check runs in the transaction the write uses.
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
        public virtual bool Add(BraveRel.Model.ProductVisible model)
        {
            // Writes directly without asking Exists first; Save is the entry point that chooses
            // between insert and update.
            return dal.Add(model);
        }

        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductVisible model,SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductVisible model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductVisible model,SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
		
		/// <summary>
		/// 非常用方法Update
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			// Both arguments go to the DAL as text, and this layer adds no validation.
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
			// The ids string is forwarded unparsed; its expected format belongs to the DAL.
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
			// Returns the DAL's int unchanged, unlike the bool results of Delete and DeleteList.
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
		/// <returns>ProductVisible</returns>
		public virtual BraveRel.Model.ProductVisible GetModel(long Id)
        {
            return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns>ProductVisible</returns>
        public virtual BraveRel.Model.ProductVisible GetModel(string strWhere)
        {
            // Fetches all matching rows through the virtual GetModelList before picking index 0,
            // so the choice among several matches depends on the DAL's ordering; an empty result
            // gives null.
            List<BraveRel.Model.ProductVisible> modelList = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.ProductVisible> GetModelList()
        {
            // Passes an empty filter string to dal.GetList directly, bypassing this class's
            // virtual GetList(string).
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProductVisible> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前N条数据
		/// </summary>
		public virtual List<BraveRel.Model.ProductVisible> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得分页数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProductVisible> GetModelList(string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts comes back from the DAL through the out parameter; the rows are then
			// converted with the virtual DataTableToList.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 将对象转换为实体
        /// </summary>
        public virtual List<BraveRel.Model.ProductVisible> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.ProductVisible> modelList = new List<BraveRel.Model.ProductVisible>();
	        // dt must not be null; with zero rows the loop is skipped and an empty list is
	        // returned.
	        int rowsCount=dt.Rows.Count;
	        if (rowsCount > 0)
            {
                BraveRel.Model.ProductVisible model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.ProductVisible();
                    // An empty ToString() means a DBNull cell, and the property keeps its default;
                    // non-empty text that is not a valid long makes long.Parse throw.
                    if(dt.Rows[n]["Id"].ToString()!="")
                    {
                        model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if(dt.Rows[n]["ManufacturersId"].ToString()!="")
                    {
                    // Guid.Parse needs text in a recognised GUID format and throws FormatException
                    // otherwise; a null cell leaves ManufacturersId at its default.
                    model.ManufacturersId= Guid.Parse( dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if(dt.Rows[n]["CustomerId"].ToString()!="")
                    {
                    // CustomerId follows the same rule: parsed as a Guid when the cell has text,
                    // left at its default when it holds DBNull.
                    model.CustomerId= Guid.Parse( dt.Rows[n]["CustomerId"].ToString());
                    }
                    if(dt.Rows[n]["LevelId"].ToString()!="")
                    {
                        // LevelId, AreaId and ItemId are parsed as long and Type and VisibleType
                        // as int; each is skipped when its cell is empty, and out-of-range text
                        // throws OverflowException.
                        model.LevelId=long.Parse(dt.Rows[n]["LevelId"].ToString());
                    }
                    if(dt.Rows[n]["AreaId"].ToString()!="")
                    {
                        model.AreaId=long.Parse(dt.Rows[n]["AreaId"].ToString());
                    }
                    if(dt.Rows[n]["Type"].ToString()!="")
                    {
                        model.Type=int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if(dt.Rows[n]["ItemId"].ToString()!="")
                    {
                        model.ItemId=long.Parse(dt.Rows[n]["ItemId"].ToString());
                    }
                    if(dt.Rows[n]["VisibleType"].ToString()!="")
                    {
                        model.VisibleType=int.Parse(dt.Rows[n]["VisibleType"].ToString());
                    }
                    if(dt.Rows[n]["Release"].ToString()!="")
                    {
                        // Only "1" or "true" in any letter case produce true; other non-empty text
                        // such as "0" or "False" gives false, and an empty cell leaves Release
                        // unset.
                        if( dt.Rows[n]["Release"].ToString()=="1"||dt.Rows[n]["Release"].ToString().ToLower()=="true")
                        {
                            model.Release=true;
                        }
                        else
                        {
                            model.Release=false;
                        }
                    }
                    // Each row adds exactly one model, so the list has the same count and order as
                    // dt.Rows.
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
        public virtual PageData<BraveRel.Model.ProductVisible> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ProductVisible> pageData = new PageData<BraveRel.Model.ProductVisible>();
            int Counts=0;
            // Goes through this class's virtual GetList, not dal, so a subclass override of the
            // paged query also changes this method.
            DataTable dtOpenCity = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.ProductVisible model in DataTableToList(dtOpenCity))
            {
                pageData.Items.Add(model);
            }
            // RecordCount carries the total from the out parameter; Items holds only the converted
            // rows of this call.
            pageData.RecordCount = Counts;
            return pageData;
        }
		#endregion  BasicMethod

	}
}
