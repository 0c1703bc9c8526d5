/*
 * Wraps one data-access object for ProductCategoryBrand rows, each linking a CategoryId, a BrandId
 * and a ManufacturersId. Calls are passed through unchanged, with transaction overloads for writes
 * and deletes. DataTable results are turned into models by DataTableToList, which the list,
 * single-model and page methods share. Save picks update or insert from Exists. All members are
 * virtual, and methods such as Save, GetModel(string), GetAllList and GetPageData call other
 * members instead of the DAL, so overrides carry into them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.DAL;
using BraveRel.Model;
using System.Collections.Generic;
namespace BraveRel.BLL
{
	/// <summary>
	/// 数据访问类:ProductCategoryBrand
	/// </summary>
	public class ProductCategoryBrand
	{
		/// <summary>
		/// Field initializers run before every constructor body, so this object is built even when
		/// the dbName constructor then replaces it.
		/// </summary>
		private readonly BraveRel.DAL.ProductCategoryBrand dal=new BraveRel.DAL.ProductCategoryBrand();
		public ProductCategoryBrand()
		{}

        public ProductCategoryBrand(string dbName)
        {
            dal = new BraveRel.DAL.ProductCategoryBrand(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Save passes its transaction here, so a row inserted earlier in that transaction
			// counts as existing.
			return dal.Exists(Id, tran);
		}
        /// <summary>
        /// 是否存在记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductCategoryBrand model)
        {
            // Passes a null transaction into the two-argument Save, which then uses the
            // transaction overloads of Exists, Update and Add.
            return Save(model, null);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductCategoryBrand model, SqlTransaction tran)
        {
            // Id alone picks the branch: an existing Id is updated, and any other Id is inserted.
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. The calls are virtual, so subclass overrides change Save.
            if (Exists(model.Id, tran))
            {
                //update
                return Update(model, tran);
            }
            else
            {
                //add
                return Add(model, tran);
            }
        }
        
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductCategoryBrand model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductCategoryBrand model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductCategoryBrand model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据(事务)
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductCategoryBrand model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新数据集
        /// </summary>
        /// <param name="setAttSql">需要更改的SQL</param>
        /// <param name="where">更新条件</param>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新数据集
        /// </summary>
        /// <param name="setAttSql">需要更改的SQL</param>
        /// <param name="where">更新条件</param>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Runs the same DAL update on the caller's transaction, so committing or rolling back
            // stays with the caller.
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
            // ids is handed over as one string, and its format is up to the DAL. The bool result
            // is returned unchanged.
            return dal.DeleteList(ids,tran);
        }
        /// <summary>
        /// 删除一条或多条记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        
        /// <summary>
        /// 删除一条或多条记录
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ProductCategoryBrand GetModel(long Id)
		{

			return dal.GetModel(Id);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual BraveRel.Model.ProductCategoryBrand GetModel(string strWhere)
        {
            // Converts all matching rows through the virtual GetModelList, then returns the first,
            // or null for no match.
            List<BraveRel.Model.ProductCategoryBrand> list = GetModelList(strWhere);
            if (list.Count > 0)
                return list[0];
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
        /// 获得前N行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
		public virtual List<BraveRel.Model.ProductCategoryBrand> GetModelList()
		{
			// Calls the DAL directly, so an override of GetList(string) is not used here, while
			// GetAllList does use it.
			DataTable dt = dal.GetList("");
            return DataTableToList(dt);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductCategoryBrand> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前N行数据
        /// </summary>
        public virtual List<BraveRel.Model.ProductCategoryBrand> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads all four columns by name, so fileNames has to include each of
            // them, or the DataRow indexer throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductCategoryBrand> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProductCategoryBrand> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.ProductCategoryBrand> modelList = new List<BraveRel.Model.ProductCategoryBrand>();
			// A null dt throws at this read. An empty table returns an empty list.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.ProductCategoryBrand model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ProductCategoryBrand();
					// Each column is compared with "" because a database null's ToString() is the
					// empty string. A null column leaves the property at its default, while
					// malformed text makes the parse throw.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["CategoryId"].ToString()!="")
					{
						model.CategoryId=long.Parse(dt.Rows[n]["CategoryId"].ToString());
					}
					if(dt.Rows[n]["BrandId"].ToString()!="")
					{
						model.BrandId=long.Parse(dt.Rows[n]["BrandId"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						// Guid.Parse accepts the usual Guid text forms and throws FormatException
						// for anything else, which ends the whole conversion.
						model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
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
			// Goes through the virtual GetList(string) with an empty where, so it follows
			// overrides that GetModelList() does not.
			return GetList("");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere,orderBy, pageSize, pageIndex,out Counts);
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere,orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// The paged GetList supplies both the rows and, through Counts, the total the DAL reports.
        /// The models are appended to Items in table order, and that total is stored as
        /// RecordCount.
        /// </summary>
        public virtual PageData<BraveRel.Model.ProductCategoryBrand> GetPageData(string strWhere,string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ProductCategoryBrand> data = new PageData<BraveRel.Model.ProductCategoryBrand>();
            int Counts = 0;
            DataTable dt = GetList(strWhere,orderBy, pageSize, pageIndex, out  Counts);
            foreach (var item in DataTableToList(dt))
            {
                data.Items.Add(item);
            }
            data.RecordCount = Counts;
            return data;
        }
        #endregion  BasicMethod
	}
}
