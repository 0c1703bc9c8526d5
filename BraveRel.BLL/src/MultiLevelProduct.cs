/*
 * Business-layer wrapper for MultiLevelProduct records. It forwards each data operation to one
 * BraveRel.DAL.MultiLevelProduct instance, which the constructor creates. Exists, write, delete
 * and raw list calls pass straight through. The model-list methods turn the returned DataTable
 * into models with DataTableToList, which parses ids, a Guid, three decimal amounts, integer
 * ordering fields and several flag columns. DataTableToList accepts a null table and returns an
 * empty list. Save chooses Update or Add from an Exists check run in the caller's transaction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;


namespace BraveRel.BLL
{
	/// <summary>
	/// MultiLevelProduct
	/// </summary>
	public class MultiLevelProduct
	{
		/// <summary>
		/// Assigned by exactly one of the two constructors and used by every forwarding method; no
		/// other field exists.
		/// </summary>
		private readonly BraveRel.DAL.MultiLevelProduct dal;
        public MultiLevelProduct()
		{
            dal = new BraveRel.DAL.MultiLevelProduct();
        }
        /// <summary>
        /// dbName is passed unchanged to the data-layer constructor and never read here.
        /// </summary>
        public MultiLevelProduct(string dbName)
        {
            dal = new BraveRel.DAL.MultiLevelProduct(dbName);
        }
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran defaults to null and is handed to the data layer as given.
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
        /// 增加或修改一条记录
        /// </summary>
        public virtual bool Save(BraveRel.Model.MultiLevelProduct model)
        {
            // A null transaction is passed explicitly, so the check and the write use the
            // transaction overloads with tran null.
            return Save(model, null);
        }
        /// <summary>
        /// 增加或修改一条记录
        /// </summary>
        public virtual bool Save(BraveRel.Model.MultiLevelProduct model, SqlTransaction tran)
        {
            // The choice between add and update rests only on whether a row with model.Id exists.
            // The check goes through Exists(long), which is given tran. Exists, Update and Add are
            // all virtual, so overriding any of them changes this choice.
            return Exists(model.Id, tran) ? Update(model, tran) : Add(model, tran);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.MultiLevelProduct model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MultiLevelProduct model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.MultiLevelProduct model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MultiLevelProduct model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			// setAttSql and where go to the data layer unaltered; this layer does not examine
			// them.
			return dal.Update(setAttSql,where);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql,string where,SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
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
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids is forwarded as one string with no splitting or checking here.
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
        /// 根据查询条件，删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int as is, while Delete and DeleteList return bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据查询条件，删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.MultiLevelProduct GetModel(long Id)
		{
			return dal.GetModel(Id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.MultiLevelProduct GetModel(string strWhere)
		{
            // Builds models for all rows matching strWhere and returns the first, or null on no
            // match. Five matches give five models and lists[0]. The first row is whichever the
            // data layer returns first.
            List<BraveRel.Model.MultiLevelProduct> lists = GetModelList(strWhere);
            return lists.Count > 0 ? lists[0] : null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		/// <param name="strWhere">查询表达式</param>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		/// <param name="top">获取数据条数</param>
		/// <param name="fileNames">欲获取的字段逗号分割，如传入空则取得全部字段数据</param>
		/// <param name="strWhere">查询表达式</param>
		/// <param name="orderBy">排序</param>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.MultiLevelProduct> GetModelList()
		{
			// Calls dal.GetList("") directly, so overrides of GetList or GetAllList do not reach
			// it; only the mapping is virtual.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.MultiLevelProduct> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.MultiLevelProduct> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			// The chosen columns must include all twelve that DataTableToList reads by name, from
			// Id to IsAutoSoldout, because a DataRow throws for a missing column.
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 根据分页获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.MultiLevelProduct> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the data layer through the out parameter before the rows are
            // mapped.
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.MultiLevelProduct> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.MultiLevelProduct> modelList = new List<BraveRel.Model.MultiLevelProduct>();
		    // A null table ends here with an empty list, so callers such as GetPageData then get a
		    // page with no items instead of an exception.
		    if (dt == null)
		    {
		        return modelList;
		    }
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.MultiLevelProduct model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.MultiLevelProduct();
					// DBNull.ToString gives an empty string, so null cells are skipped and the
					// property keeps its default; non-empty text that fails to parse throws.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManuProductId"].ToString()!="")
					{
						model.ManuProductId=long.Parse(dt.Rows[n]["ManuProductId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						// The text must be in a format Guid.Parse accepts.
						model.CustomerId=Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					if(dt.Rows[n]["InventoryCount"].ToString()!="")
					{
						// decimal.Parse reads with the current culture, the same culture the
						// cell's ToString used, so the decimal separator matches on both sides.
						model.InventoryCount=decimal.Parse(dt.Rows[n]["InventoryCount"].ToString());
					}
					if(dt.Rows[n]["MarketPrice"].ToString()!="")
					{
						model.MarketPrice=decimal.Parse(dt.Rows[n]["MarketPrice"].ToString());
					}
					if(dt.Rows[n]["CostPrice"].ToString()!="")
					{
						model.CostPrice=decimal.Parse(dt.Rows[n]["CostPrice"].ToString());
					}
					if(dt.Rows[n]["IsHomeShow"].ToString()!="")
					{
						// Set only for "1" or a case-insensitive "true"; a boolean True cell
						// qualifies, while "0", "False" or any other non-empty text gives false.
						if((dt.Rows[n]["IsHomeShow"].ToString()=="1")||(dt.Rows[n]["IsHomeShow"].ToString().ToLower()=="true"))
						{
						model.IsHomeShow=true;
						}
						else
						{
							model.IsHomeShow=false;
						}
					}
					if(dt.Rows[n]["HomeOrderIndex"].ToString()!="")
					{
						model.HomeOrderIndex=int.Parse(dt.Rows[n]["HomeOrderIndex"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// Same flag rule as IsHomeShow; the three flags below follow it too.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					if(dt.Rows[n]["State"].ToString()!="")
					{
						// Read as an int from the cell's text; the meaning of its values is not
						// interpreted here.
						model.State=int.Parse(dt.Rows[n]["State"].ToString());
					}
					if(dt.Rows[n]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if(dt.Rows[n]["IsPutaway"].ToString()!="")
					{
						if((dt.Rows[n]["IsPutaway"].ToString()=="1")||(dt.Rows[n]["IsPutaway"].ToString().ToLower()=="true"))
						{
						model.IsPutaway=true;
						}
						else
						{
							model.IsPutaway=false;
						}
					}
					if(dt.Rows[n]["IsSurpassSale"].ToString()!="")
					{
						if((dt.Rows[n]["IsSurpassSale"].ToString()=="1")||(dt.Rows[n]["IsSurpassSale"].ToString().ToLower()=="true"))
						{
						model.IsSurpassSale=true;
						}
						else
						{
							model.IsSurpassSale=false;
						}
					}
					if(dt.Rows[n]["IsAutoSoldout"].ToString()!="")
					{
						if((dt.Rows[n]["IsAutoSoldout"].ToString()=="1")||(dt.Rows[n]["IsAutoSoldout"].ToString().ToLower()=="true"))
						{
						model.IsAutoSoldout=true;
						}
						else
						{
							model.IsAutoSoldout=false;
						}
					}

					// Each row becomes one model in table order, so index n matches row n.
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
			// Uses the virtual GetList(string), so an override of it changes this result as well.
			return GetList("");
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// Same paged call with fldName also passed on; no model-list method uses this overload.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.MultiLevelProduct> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.MultiLevelProduct> pageData = new BraveRel.Model.PageData<BraveRel.Model.MultiLevelProduct>();
            // The out argument overwrites this starting value.
            int Counts = 0;
            // Goes through the virtual GetList and DataTableToList, so their overrides decide the
            // page contents, including the null-table case.
            DataTable ds = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.MultiLevelProduct> lists = this.DataTableToList(ds);
            // Models are added one at a time into the PageData's existing Items collection.
            foreach (BraveRel.Model.MultiLevelProduct userInfo in lists)
            {
                pageData.Items.Add(userInfo);
            }
            // RecordCount is the count from the paged query, kept apart from how many items were
            // copied onto this page.
            pageData.RecordCount = Counts;
            return pageData;
        }
		#endregion  BasicMethod
	}
}
