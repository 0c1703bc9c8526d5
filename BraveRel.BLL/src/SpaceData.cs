/*
 * Passes reads and writes of records keyed by a long Id to a data-access object, built with or
 * without a dbName. Save asks Exists(long) first and then calls Update or Add, passing one
 * transaction to each. DataTableToList turns returned rows into models and maps two flag columns
 * to bool. The list, single-model and paging methods reuse it, while the DataTable methods return
 * the data layer's result directly.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类SpaceData 的摘要说明。
	/// </summary>
	public class SpaceData
	{
		/// <summary>
		/// Set once in a constructor and kept for the instance's life.
		/// </summary>
		private readonly BraveRel.DAL.SpaceData dal;

		public SpaceData()
		{
            dal = new BraveRel.DAL.SpaceData();
		}

        /// <summary>
        /// dbName is only forwarded to the data-access constructor.
        /// </summary>
        public SpaceData(string dbName)
        {
            dal = new BraveRel.DAL.SpaceData(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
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
		/// 保存一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.SpaceData model)
		{
               // Null means the check and the write run outside any caller's transaction.
               return  Save(model,null);
		}
		/// <summary>
		/// 保存一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.SpaceData model,SqlTransaction tran)
		{
			// The Id here is a long, so this calls Exists(long), not the condition-string overload.
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction.
			if(Exists(model.Id, tran))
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
		public virtual bool Add(BraveRel.Model.SpaceData model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SpaceData model,SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SpaceData model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SpaceData model,SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
        /// <summary>
        /// 批量更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // The assignment text and condition are forwarded untouched.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 批量更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            return dal.Update(setAttSql, where,tran);
        }


		/// <summary>
		/// 删除一条记录
		/// </summary>
		public virtual bool Delete(long Id)
		{
			// The key here is a long, unlike the Guid keys used by the other data classes in this
			// namespace.
			return dal.Delete(Id);
		}
		/// <summary>
		/// 删除一条记录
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
		/// 删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Returns the data layer's int instead of a bool.
			return dal.DeleteByWhere(where);
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where,SqlTransaction tran)
		{
			return dal.DeleteByWhere(where,tran);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SpaceData GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SpaceData GetModel(string strWhere)
		{
            // Converts every row matching strWhere and keeps the first; an empty result returns
            // null.
            List<BraveRel.Model.SpaceData> arrModel = GetModelList(strWhere);
            if (arrModel.Count > 0)
                return arrModel[0];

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
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top, fileNames, strWhere, orderBy);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.SpaceData> GetModelList()
		{
			// Passes an empty condition string for the data layer to interpret.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.SpaceData> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.SpaceData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}


		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual List<BraveRel.Model.SpaceData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is forwarded from the data layer unchanged.
			DataTable dt=dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 将DataTable转换为实体列表
        /// </summary>
        /// <param name="dt">DataTable</param>
        public virtual List<BraveRel.Model.SpaceData> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.SpaceData> modelList = new List<BraveRel.Model.SpaceData>();
			// A null dt throws on this line; zero rows give an empty list.
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				BraveRel.Model.SpaceData model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.SpaceData();
					// long.Parse throws on text outside the long range or not a whole number; an
					// empty cell leaves Id at 0.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id= long.Parse(dt.Rows[n]["Id"].ToString());
					}
					// Empty cells, including database nulls, keep Guid.Empty; malformed text
					// throws.
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						model.CustomerId= Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					// A null name is copied as "".
					model.Name=dt.Rows[n]["Name"].ToString();
					if(dt.Rows[n]["OrderIndex"].ToString()!="")
					{
						// OrderIndex must fit an int, or int.Parse throws.
						model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if(dt.Rows[n]["IsAgency"].ToString()!="")
					{
						// IsAgency and Release use the same rule: "1" or "true" in any casing
						// means true, other non-empty text such as "0" means false, and an empty
						// cell keeps the default.
						if((dt.Rows[n]["IsAgency"].ToString()=="1")||(dt.Rows[n]["IsAgency"].ToString().ToLower()=="true"))
						{
							model.IsAgency=true;
						}
						else
						{
							model.IsAgency=false;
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
			// Same rows as GetList(""), returned as a DataTable.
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
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName goes to the data layer together with the paging arguments.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.SpaceData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.SpaceData> pageData = new PageData<BraveRel.Model.SpaceData>();
            int Counts = 0;
            // Counts becomes RecordCount below, whatever the number of rows this page holds.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.SpaceData item in DataTableToList(dt))
            {
                // Items must already exist on a new PageData, since nothing here creates it.
                pageData.Items.Add(item);
            }
            pageData.RecordCount = Counts;
            return pageData;
        }

		#endregion  BasicMethod
	}
}
