/*
 * Business-layer wrapper for LevelData records keyed by a 64-bit Id. Each call forwards to a
 * BraveRel.DAL.LevelData instance made in the constructor. Write methods come with and without a
 * SqlTransaction, so several changes can share one. DataTableToList turns rows from the data layer
 * into models: it parses numeric, decimal, Guid and flag columns and leaves a field at its default
 * when its cell is empty. The paged, list and single-model readers all feed through that mapper.
 * Every member is virtual, so a subclass override of a basic method reaches the composite ones
 * too.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// LevelData
	/// </summary>
	public class LevelData
	{
		/// <summary>
		/// Assigned once in whichever constructor runs and shared by every method.
		/// </summary>
		private readonly BraveRel.DAL.LevelData dal;
		public LevelData()
		{
			dal = new BraveRel.DAL.LevelData();
		}
	    /// <summary>
	    /// dbName goes unchanged to the data-layer constructor.
	    /// </summary>
	    public LevelData(string dbName)
	    {
	        dal = new BraveRel.DAL.LevelData(dbName);
	    }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
			// tran defaults to null, so one-argument calls pass no transaction.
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
        public virtual bool Save(BraveRel.Model.LevelData model)
		{
		    // Without a transaction, the existence check and the insert or update are separate
		    // calls with tran set to null.
		    return Save(model, null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.LevelData model, SqlTransaction tran)
        {
            // Insert-or-update keyed on Id: an existing Id goes to Update and any other goes to
            // Add. The existence check is given tran too, and virtual overrides of Exists, Update
            // and Add are the ones used.
            if (Exists(model.Id, tran))
                return Update(model, tran);
            return Add(model, tran);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LevelData model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LevelData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LevelData model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LevelData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both fragments reach the data layer unchanged, and the result is the data layer's
            // bool.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Int64 Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is handed over as one string, and the data layer decides how it is read.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int rather than a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.LevelData GetModel(Int64 Id)
		{
			return dal.GetModel(Id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.LevelData GetModel(string strWhere)
		{
			// Maps every matching row, then returns the first, or null when none matched. Which
			// row comes first depends on the order the data layer returns.
			List<BraveRel.Model.LevelData> modelList = GetModelList(strWhere);
			if(modelList.Count>0)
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
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LevelData> GetModelList()
		{
		   // Calls dal directly with an empty condition, so a subclass override of GetList(string)
		   // is not used, unlike in GetAllList.
		   DataTable dt =dal.GetList("");
           return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.LevelData> GetModelList(string strWhere)
		{
			DataTable dt =dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LevelData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames must include every column DataTableToList reads by name, from Id to
            // Multiple, or the row indexer throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获取分页的实体类的集合
        /// </summary>
        public virtual List<BraveRel.Model.LevelData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The data layer sets Counts for the same query, and this method passes it straight
            // out.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LevelData> DataTableToList(DataTable dt)
		{
		    List<BraveRel.Model.LevelData> modelList = new List<BraveRel.Model.LevelData>();
		    // A null table, or one whose Rows is null, returns an empty list rather than throwing.
		    if (dt == null || dt.Rows == null)
		    {
		        return modelList;
		    }
		    int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.LevelData model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.LevelData();
					// DBNull prints as an empty string, so each typed field is parsed only from a
					// non-empty cell and otherwise keeps its default. Text that cannot be parsed
					// throws FormatException.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					model.LevelCode=dt.Rows[n]["LevelCode"].ToString();
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse( dt.Rows[n]["ManufacturersId"].ToString());
					}
					model.Name=dt.Rows[n]["Name"].ToString();
					if(dt.Rows[n]["Discount"].ToString()!="")
					{
						// A decimal cell is printed and parsed under the same current culture, so
						// its value comes back exactly; for example, 0.85 stays 0.85.
						model.Discount=decimal.Parse(dt.Rows[n]["Discount"].ToString());
					}
					if(dt.Rows[n]["Discount1"].ToString()!="")
					{
						model.Discount1=decimal.Parse(dt.Rows[n]["Discount1"].ToString());
					}
					if(dt.Rows[n]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if(dt.Rows[n]["IsDefault"].ToString()!="")
					{
						// '1', or 'true' in any letter case, sets true; any other text, such as
						// '0', sets false. A bit column read as bool prints 'True', which matches
						// once lowercased. IsBan and Release below follow the same rule.
						if((dt.Rows[n]["IsDefault"].ToString()=="1")||(dt.Rows[n]["IsDefault"].ToString().ToLower()=="true"))
						{
						model.IsDefault=true;
						}
						else
						{
							model.IsDefault=false;
						}
					}
					if(dt.Rows[n]["IsBan"].ToString()!="")
					{
						if((dt.Rows[n]["IsBan"].ToString()=="1")||(dt.Rows[n]["IsBan"].ToString().ToLower()=="true"))
						{
						model.IsBan=true;
						}
						else
						{
							model.IsBan=false;
						}
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					// DiscountRatio and Multiple use the same decimal parsing as Discount.
					if(dt.Rows[n]["DiscountRatio"].ToString()!="")
					{
						model.DiscountRatio=decimal.Parse(dt.Rows[n]["DiscountRatio"].ToString());
					}
					if(dt.Rows[n]["Multiple"].ToString()!="")
					{
						model.Multiple=decimal.Parse(dt.Rows[n]["Multiple"].ToString());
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
			// Goes through the virtual GetList(string) with an empty condition, so subclass
			// overrides apply.
			return GetList("");
		}

		/// <summary>
        /// 获取分页实体列表
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            
        }
        /// <summary>
        /// 获取分页实体列表
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
		/// 获得PageData数据列表
		/// </summary>
	    public virtual PageData<BraveRel.Model.LevelData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
	    {
            PageData<BraveRel.Model.LevelData> pageData = new PageData<BraveRel.Model.LevelData>();
            int Counts;
            // Uses this object's overridable GetList and DataTableToList, not dal directly, and a
            // null table gives an empty page.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach(BraveRel.Model.LevelData  model in  this.DataTableToList( dt ) )
            {
                pageData.Items.Add(model);
            }
            // RecordCount is the Counts reported by the paged query, not Items.Count.
            pageData.RecordCount = Counts;
            return pageData;
	    }
        #endregion

    }
}
