/*
 * Business-layer wrapper for category discount rows. Each read or write is handed to the DAL
 * object held in the dal field, and any SqlTransaction argument is passed straight through so
 * callers can group several calls in one transaction. Save asks Exists first and then calls either
 * Update or Add. Queries come back from the DAL as DataTable. The model-returning methods turn
 * those tables into ProductCategoryDiscount objects through DataTableToList, which parses each
 * column from its text form. GetPageData pairs one converted page with the total count the DAL
 * reports.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 分类折扣
	/// </summary>
	public class ProductCategoryDiscount
	{
		/// <summary>
		/// Every method below goes through this one DAL object. It is readonly, so only a
		/// constructor can replace it.
		/// </summary>
		private readonly BraveRel.DAL.ProductCategoryDiscount dal=new BraveRel.DAL.ProductCategoryDiscount();
    	public ProductCategoryDiscount()
		{}
        /// <summary>
        /// Field initializers run before a constructor body, so this constructor first builds a
        /// default DAL object and then overwrites it with one made for dbName.
        /// </summary>
        public ProductCategoryDiscount(string dbName)
        {
            dal = new BraveRel.DAL.ProductCategoryDiscount(dbName);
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
		public virtual bool Save(BraveRel.Model.ProductCategoryDiscount model)
		{
			// Forwards with a null transaction. It therefore goes through the transaction-taking
			// Exists, Update and Add overloads rather than the plain ones.
			return Save(model,null);
		}
		/// <summary>
		/// 增加或更新一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ProductCategoryDiscount model,SqlTransaction tran)
		{
			// Uses Update when a row with model.Id already exists and Add otherwise. The existence
			// check is given tran too, so it sees rows written earlier in that transaction.
			if (Exists(model.Id, tran))
			{
                // Exists, Update and Add are virtual, so a subclass that overrides any of them
                // also changes what Save does.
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
		public virtual bool Add(BraveRel.Model.ProductCategoryDiscount model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductCategoryDiscount model,SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

        /// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductCategoryDiscount model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductCategoryDiscount model,SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
        /// <summary>
        /// 更新查询出的符合条件的数据行
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings reach the DAL unchanged. This layer adds no checks, so the caller
            // supplies the full set clause and condition text.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新查询出的符合条件的数据行
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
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
		public virtual bool Delete(long Id,SqlTransaction tran)
		{
			return dal.Delete(Id,tran);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids )
		{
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
			// Returns the DAL's int result as it is; unlike Delete and DeleteList, it is not
			// reduced to a bool.
			return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 按照where条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where,SqlTransaction tran)
		{
			return dal.DeleteByWhere(where,tran);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ProductCategoryDiscount GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体，根据唯一的条件
		/// </summary>
		public virtual BraveRel.Model.ProductCategoryDiscount GetModel(string strWhere)
		{
			List<BraveRel.Model.ProductCategoryDiscount> list = GetModelList(strWhere);
			// Every matching row is converted before the first is taken, so a condition matching
			// many rows still loads them all. No match gives null.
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
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProductCategoryDiscount> GetModelList()
		{
			// Passes an empty condition string, the same one GetAllList uses; which rows that
			// yields is decided by the DAL.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.ProductCategoryDiscount> GetModelList(string strWhere)
		{
            DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual List<BraveRel.Model.ProductCategoryDiscount> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
            // fileNames chooses the columns. DataTableToList reads Id, ManufacturersId, LevelId,
            // CategoryId, DiscountRatio and Release by name, so a list missing any of them makes
            // the row indexer throw.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
        
        /// <summary>
        /// 获得几行数据
        /// </summary>
        public virtual List<BraveRel.Model.ProductCategoryDiscount> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            // Only the rows of the requested page are converted, while Counts carries the DAL's
            // total back to the caller.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 将DataTable转换为对象列表
		/// </summary>
        public virtual List<BraveRel.Model.ProductCategoryDiscount> DataTableToList(DataTable dt)
		{
            List<BraveRel.Model.ProductCategoryDiscount> modelList = new List<BraveRel.Model.ProductCategoryDiscount>();
			// An empty table skips the loop and returns an empty list, never null. A null dt
			// throws here.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.ProductCategoryDiscount model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ProductCategoryDiscount();
					// A DBNull cell becomes an empty string through ToString, so null columns are
					// skipped and the model keeps its default. Non-empty text that is not a whole
					// number makes long.Parse throw.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						// Guid.Parse throws on text that is not a well-formed GUID, which fails
						// the whole conversion.
						model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["LevelId"].ToString()!="")
					{
						model.LevelId=long.Parse(dt.Rows[n]["LevelId"].ToString());
					}
					if(dt.Rows[n]["CategoryId"].ToString()!="")
					{
						model.CategoryId=long.Parse(dt.Rows[n]["CategoryId"].ToString());
					}
					if(dt.Rows[n]["DiscountRatio"].ToString()!="")
					{
						// Both the cell's ToString and decimal.Parse use the current culture, so a
						// stored 0.85 turned into text and parsed back stays 0.85.
						model.DiscountRatio=decimal.Parse(dt.Rows[n]["DiscountRatio"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// Only "1" or any casing of "true" gives true. A bit column's text "True"
						// lowers to "true" and sets true, while "0" or "False" sets false.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					// Each row yields exactly one model, kept in table order.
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
			// Calls the virtual GetList rather than the DAL, so an override of GetList(string)
			// changes this method too.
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
        public virtual PageData<BraveRel.Model.ProductCategoryDiscount> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ProductCategoryDiscount> modelList = new PageData<BraveRel.Model.ProductCategoryDiscount>();
            Int32 Counts = 0;
            // Goes through this class's virtual GetList and DataTableToList, so overrides of
            // either apply here.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.ProductCategoryDiscount model in DataTableToList(dt))
            {
                modelList.Items.Add(model);
            }
            // RecordCount is taken from the DAL's Counts, not from the number of items added
            // above.
            modelList.RecordCount = Counts;
            return modelList;
        }

		#endregion  BasicMethod
	}
}
