/*
 * Serves ProductCategoryData rows through one DAL object, forwarding inserts, updates, deletes,
 * existence checks and queries with an optional SqlTransaction. DataTableToList maps each row's
 * columns onto a model, turning nullable text into numbers, Guids and bools, and the list,
 * single-model and page methods reuse it. Save decides between insert and update with Exists. The
 * string GetModelList overload alone guards against a null table. All members are virtual, and
 * overrides reach the methods that call them.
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
	/// 数据访问类:ProductCategoryData
	/// </summary>
	public class ProductCategoryData
	{
		/// <summary>
		/// The initializer runs before any constructor body, so the dbName constructor discards
		/// this instance and assigns its own.
		/// </summary>
		private readonly BraveRel.DAL.ProductCategoryData dal=new BraveRel.DAL.ProductCategoryData();
		public ProductCategoryData()
		{}

        public ProductCategoryData(string dbName)
        {
            dal = new BraveRel.DAL.ProductCategoryData(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// The optional tran lets Save make its existence check in the same transaction as its
			// write.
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
        public virtual bool Save(BraveRel.Model.ProductCategoryData model)
        {
            // Even without a transaction, Save goes through the transaction overloads of Exists,
            // Update and Add, passing null. Overriding only the one-argument Add or Update does
            // not affect it.
            return Save(model, null);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductCategoryData model, SqlTransaction tran)
        {
            // Id alone decides: an Id found by Exists is updated, and any other Id is inserted. The
            // existence check is given tran too, so it sees rows written earlier in that
            // transaction. The calls are virtual, so overrides change Save.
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
		public virtual bool Add(BraveRel.Model.ProductCategoryData model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductCategoryData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductCategoryData model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据(事务)
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductCategoryData model, SqlTransaction tran)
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
		public virtual BraveRel.Model.ProductCategoryData GetModel(long Id)
		{

			return dal.GetModel(Id);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual BraveRel.Model.ProductCategoryData GetModel(string strWhere)
        {
            // This calls the virtual GetModelList(string), whose null guard means an empty or null
            // result gives null here rather than an exception.
            List<BraveRel.Model.ProductCategoryData> list = GetModelList(strWhere);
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
		public virtual List<BraveRel.Model.ProductCategoryData> GetModelList()
		{
			// Skips the virtual GetList(string) and the null guard of the string overload, passing
			// the DAL's table straight to DataTableToList.
			DataTable dt = dal.GetList("");
            return DataTableToList(dt);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductCategoryData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            // DataTableToList reads dt.Rows at once. This check turns a null result from the DAL
            // into an empty list instead.
            if (dt == null) return new List<BraveRel.Model.ProductCategoryData>();
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前N行数据
        /// </summary>
        public virtual List<BraveRel.Model.ProductCategoryData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames must select every column that DataTableToList reads by name, including the
            // image and flag columns, or the DataRow indexer throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductCategoryData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProductCategoryData> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.ProductCategoryData> modelList = new List<BraveRel.Model.ProductCategoryData>();
			// Zero rows give an empty list, never null.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.ProductCategoryData model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ProductCategoryData();
					// A database null's ToString() is "", so a null column skips the parse and
					// keeps the model's default. Text that is not a number makes long.Parse throw
					// FormatException.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						// Guid.Parse throws FormatException on text that is not a Guid, which
						// stops the whole conversion.
						model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					// Text columns such as Name, ImgPath and the image paths are copied unchecked,
					// so a null column becomes "".
					model.Name=dt.Rows[n]["Name"].ToString();
					if(dt.Rows[n]["Parent"].ToString()!="")
					{
						model.Parent=long.Parse(dt.Rows[n]["Parent"].ToString());
					}
					if(dt.Rows[n]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if(dt.Rows[n]["LevelNum"].ToString()!="")
					{
						model.LevelNum=int.Parse(dt.Rows[n]["LevelNum"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// Only "1" or any casing of "true" sets true. For example, "TRUE" lowers
						// to "true" and counts, while "0" or "no" set false.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					if(dt.Rows[n]["AttributionTemplateId"].ToString()!="")
					{
						model.AttributionTemplateId=long.Parse(dt.Rows[n]["AttributionTemplateId"].ToString());
					}
					model.ImgPath=dt.Rows[n]["ImgPath"].ToString();
					if(dt.Rows[n]["IsPcProductListShow"].ToString()!="")
					{
						// The same rule holds for this flag and for IsAgency below. A null column
						// leaves the default instead of forcing false.
						if((dt.Rows[n]["IsPcProductListShow"].ToString()=="1")||(dt.Rows[n]["IsPcProductListShow"].ToString().ToLower()=="true"))
						{
						model.IsPcProductListShow=true;
						}
						else
						{
							model.IsPcProductListShow=false;
						}
					}
					model.CategoryImg=dt.Rows[n]["CategoryImg"].ToString();
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						// CustomerId is parsed the same way as ManufacturersId, and empty means
						// null, so the default is kept.
						model.CustomerId= Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					if(dt.Rows[n]["IsAgency"].ToString()!="")
					{
						if((dt.Rows[n]["IsAgency"].ToString()=="1")||(dt.Rows[n]["IsAgency"].ToString().ToLower()=="true"))
						{
						model.IsAgency=true;
						}
						else
						{
							model.IsAgency=false;
						}
					}
					model.OriginalCategoryImg=dt.Rows[n]["OriginalCategoryImg"].ToString();
					model.CategoryPosterImg=dt.Rows[n]["CategoryPosterImg"].ToString();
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
			// Goes through the virtual GetList(string) with an empty where, so overrides of that
			// overload apply here.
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
        /// The paged GetList fills Counts with the total the DAL reports. The page's rows are
        /// converted and appended to Items in order, and Counts becomes RecordCount.
        /// </summary>
        public virtual PageData<BraveRel.Model.ProductCategoryData> GetPageData(string strWhere,string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ProductCategoryData> data = new PageData<BraveRel.Model.ProductCategoryData>();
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
