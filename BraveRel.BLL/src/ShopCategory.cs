/*
 * Business-layer wrapper over one shop product category table: nearly every method forwards to the
 * BraveRel.DAL.ShopCategory instance in dal, and the list methods map the returned DataTable to
 * BraveRel.Model.ShopCategory objects through DataTableToList. Save tests Exists for the model's
 * Id and then calls Update or Add with the same transaction. GetModel(string), the GetModelList
 * overloads and GetPageData all pass through that one row conversion, so a change to column
 * handling there reaches each of them.
 */
using System;
using BraveRel.DAL;
using System.Data;
using System.Collections.Generic;
namespace BraveRel.BLL{
	/// <summary>
	/// 店铺自定义产品类目表 业务逻辑类
	/// </summary>
	public class ShopCategory
	{
		/// <summary>
		/// Assigned once in a constructor; all calls on an instance share this data-layer object.
		/// </summary>
		private readonly BraveRel.DAL.ShopCategory dal;
		/// <summary>
		/// 数据层实例化
		/// </summary>
		public ShopCategory()
		{
			dal=new BraveRel.DAL.ShopCategory();
		}
        /// <summary>
        /// 数据层实例化
        /// </summary>
        public ShopCategory(string dbName)
        {
            // The database name is handed to the data layer unchanged.
            dal=new BraveRel.DAL.ShopCategory(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在Id
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// With the default null tran, the check runs outside any transaction.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在此条件数据
		/// </summary>
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}
		/// <summary>
		/// 存在更新不存在添加一条记录
		/// </summary>
		public virtual bool Save(BraveRel.Model.ShopCategory model)
		{
			// Passes a null transaction to the two-argument Save, which then calls the transaction
			// overloads of Add and Update, not the single-argument ones.
			return Save(model,null);
		}
		/// <summary>
		/// 存在更新不存在添加一条记录
		/// </summary>
		public virtual bool Save(BraveRel.Model.ShopCategory model, System.Data.SqlClient.SqlTransaction tran)
		{
			// Upsert by Id. The existence check is given tran too, so it sees rows written earlier
			// in that transaction. Overriding the virtual Exists, Update or Add changes what Save
			// does.
			if (Exists(model.Id, tran))
			{
				return Update(model, tran);
			}
			else
			{
				return Add(model, tran);
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ShopCategory model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ShopCategory model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShopCategory model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShopCategory model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}
                
        /// <summary>
        /// 根据条件更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings reach the data layer untouched; this class adds no validation.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 根据条件更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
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
		public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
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
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.DeleteList(ids, tran);
		}

        /// <summary>
        /// 删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int, unlike the bool returned by Delete and DeleteList.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ShopCategory GetModel(long Id)
		{
			return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
		public virtual BraveRel.Model.ShopCategory GetModel(string strWhere)
		{
			// Fetches and converts all rows matching strWhere, then keeps only the first in
			// data-layer order; three matches still return one model.
			List<Model.ShopCategory> ls = GetModelList(strWhere);
			if (ls.Count>0)
			{
				return ls[0];
			}
            // Returns null when nothing matches, so callers need a null check.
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
		public virtual List<BraveRel.Model.ShopCategory> GetModelList()
		{
			// Bypasses the virtual GetList(string) and asks the data layer directly with an empty
			// filter.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ShopCategory> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.ShopCategory> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ShopCategory> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
        /// <summary>
		/// 将对象转换为实体
		/// </summary>
		public virtual List<BraveRel.Model.ShopCategory> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.ShopCategory> modelList = new List<BraveRel.Model.ShopCategory>();
			// dt.Rows is read with no null check, so dt must not be null here, unlike a method
			// that guards its table first.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.ShopCategory model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ShopCategory();
					// A database null turns into an empty string through ToString, so this test
					// skips it and Id keeps its default; other non-numeric text makes long.Parse
					// throw.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					model.Name= dt.Rows[n]["Name"].ToString();
					// ProductCategoryId is copied as text, so a database null becomes an empty
					// string.
					model.ProductCategoryId= dt.Rows[n]["ProductCategoryId"].ToString();
					if (dt.Rows[n]["OrderIndex"].ToString()!="")
					{
						// int.Parse throws on non-empty text that is not a whole number or does
						// not fit in an int.
						model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if (dt.Rows[n]["Release"].ToString()!="")
					{
						// Accepts "1", or "true" in any letter case, as true; "0", "False" or any
						// other non-empty text gives false, and an empty cell leaves Release at
						// its default.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
							model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					// Models are appended in row order, so list order follows dt.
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
			// Uses the virtual GetList(string) with an empty filter, so an override of that
			// overload changes this result too.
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
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        #endregion

        /// <summary>
        /// 分页获取分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.ShopCategory> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.ShopCategory> page = new BraveRel.Model.PageData<BraveRel.Model.ShopCategory>();
            int Counts;
            // Both the fetch and the conversion go through virtual methods, so overrides reach the
            // page built here.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            var list = DataTableToList(dt);
            foreach (var item in list)
            {
                page.Items.Add(item);
            }
            // The total is the Counts out value from the data layer, set apart from how many items
            // were added.
            page.RecordCount = Counts;
            return page;
        }
	}
}
