/*
 * Business-layer pass-through for jump link rows, using the DAL object in the dal field for every
 * call. Writes, deletes and lookups go straight to the DAL with any SqlTransaction passed along.
 * Save checks Exists before choosing Update or Add. Rows come back as DataTable. DataTableToList
 * maps Id, Type, ItemId and Value1 onto ProductCategoryJumpLink objects, and the model-returning
 * and paging methods build on it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 跳转链接
	/// </summary>
	public class ProductCategoryJumpLink
	{
		/// <summary>
		/// One DAL object serves all methods; being readonly, it can only be swapped in a
		/// constructor.
		/// </summary>
		private readonly BraveRel.DAL.ProductCategoryJumpLink dal=new BraveRel.DAL.ProductCategoryJumpLink();
    	public ProductCategoryJumpLink()
		{}
        /// <summary>
        /// The field initializer has already built a default DAL object by the time this body runs,
        /// and this line replaces it with one bound to dbName.
        /// </summary>
        public ProductCategoryJumpLink(string dbName)
        {
            dal = new BraveRel.DAL.ProductCategoryJumpLink(dbName);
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
		/// 增加或更新一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ProductCategoryJumpLink model)
		{
			// A null transaction is passed on, so this overload takes the same path through
			// Exists, Update and Add as the transactional one.
			return Save(model,null);
		}
		/// <summary>
		/// 增加或更新一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ProductCategoryJumpLink model,SqlTransaction tran)
		{
			// Uses Update when a row with model.Id already exists and Add otherwise. The existence
			// check is given tran too, so it sees rows written earlier in that transaction.
			if (Exists(model.Id, tran))
			{
                // All three calls here are virtual, so overriding Exists, Update or Add in a
                // subclass alters Save as well.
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
		public virtual bool Add(BraveRel.Model.ProductCategoryJumpLink model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductCategoryJumpLink model,SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

        /// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductCategoryJumpLink model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductCategoryJumpLink model,SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
        /// <summary>
        /// 更新查询出的符合条件的数据行
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新查询出的符合条件的数据行
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // The set clause and condition are raw text forwarded unchanged; building them
            // correctly is the caller's job.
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
		public virtual bool Delete(long Id,SqlTransaction tran)
		{
			return dal.Delete(Id,tran);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids )
		{
			// ids goes to the DAL as one string; its format is whatever the DAL expects.
			return dal.DeleteList(ids );
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids ,SqlTransaction tran)
		{
			return dal.DeleteList(ids ,tran);
		}
		/// <summary>
		/// 按照where条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 按照where条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where,SqlTransaction tran)
		{
			// The DAL's int result is returned without change, unlike the bool returned by the
			// delete-by-id methods.
			return dal.DeleteByWhere(where,tran);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ProductCategoryJumpLink GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体，根据唯一的条件
		/// </summary>
		public virtual BraveRel.Model.ProductCategoryJumpLink GetModel(string strWhere)
		{
			List<BraveRel.Model.ProductCategoryJumpLink> list = GetModelList(strWhere);
			// Builds the full list for strWhere and keeps only its first element, or returns null
			// when the list is empty.
			return list.Count > 0 ? list[0] : null;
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
			// The DataTable holds only the columns named in fileNames. Pass it to DataTableToList
			// only if it includes Id, Type, ItemId and Value1.
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProductCategoryJumpLink> GetModelList()
		{
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.ProductCategoryJumpLink> GetModelList(string strWhere)
		{
            DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual List<BraveRel.Model.ProductCategoryJumpLink> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
            // DataTableToList reads Id, Type, ItemId and Value1 by name, so fileNames must include
            // all four or the conversion throws.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
        
        /// <summary>
        /// 获得几行数据
        /// </summary>
        public virtual List<BraveRel.Model.ProductCategoryJumpLink> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            // Counts is filled by the DAL call; the returned list covers only the rows of this
            // page.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 将DataTable转换为对象列表
		/// </summary>
        public virtual List<BraveRel.Model.ProductCategoryJumpLink> DataTableToList(DataTable dt)
		{
            List<BraveRel.Model.ProductCategoryJumpLink> modelList = new List<BraveRel.Model.ProductCategoryJumpLink>();
			// No rows means the loop is skipped and an empty list is returned; dt itself must not
			// be null.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.ProductCategoryJumpLink model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ProductCategoryJumpLink();
					// DBNull turns into an empty string through ToString, so the check skips null
					// cells and leaves the model's default in place.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["Type"].ToString()!="")
					{
						// Type is parsed as int, so non-numeric text or a value beyond the int
						// range makes int.Parse throw.
						model.Type=int.Parse(dt.Rows[n]["Type"].ToString());
					}
					// ItemId and Value1 are copied as text without an empty check, so a DBNull
					// cell becomes an empty string rather than null.
					model.ItemId= dt.Rows[n]["ItemId"].ToString();
					model.Value1= dt.Rows[n]["Value1"].ToString();
					// One model per row, in the order the table holds them.
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得所有数据列表
		/// </summary>
		public virtual DataTable GetAllList()
		{
			// Routes through the virtual GetList(string), so overriding that method also changes
			// this one.
			return GetList("");
		}

        /// <summary>
        /// 分页获取数据列表及记录总数
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表及记录总数
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获取分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.ProductCategoryJumpLink> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ProductCategoryJumpLink> modelList = new PageData<BraveRel.Model.ProductCategoryJumpLink>();
            Int32 Counts = 0;
            // Uses the virtual GetList and DataTableToList of this class, so subclass overrides of
            // either shape the page.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.ProductCategoryJumpLink model in DataTableToList(dt))
            {
                modelList.Items.Add(model);
            }
            // The total count comes from the DAL and is stored separately from the items on this
            // page.
            modelList.RecordCount = Counts;
            return modelList;
        }

		#endregion  BasicMethod
	}
}
