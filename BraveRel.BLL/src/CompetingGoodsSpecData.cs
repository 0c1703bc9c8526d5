/*
 * Wraps the data-access class for competing-goods spec rows as a business layer, handing each
 * public call to one data-layer instance built in the constructor, optionally inside a caller's
 * SqlTransaction. Query results come back either as raw DataTables or, through DataTableToList, as
 * model lists, and GetModel(string) and GetPageData are built on top of those list calls. Save
 * chooses between update and insert by first asking Exists for the model's Id within the same
 * transaction. All members are virtual, so overriding Exists, Update or Add also changes what Save
 * does.
 */
using BraveRel.Model;
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	/// <summary>
	///竞品规格 业务逻辑类CompetingGoodsSpecData 。
	/// </summary>
	public class CompetingGoodsSpecData
	{
		/// <summary>
		/// Created once per instance by whichever constructor runs and shared by every method
		/// afterwards.
		/// </summary>
		private readonly BraveRel.DAL.CompetingGoodsSpecData dal;
		public CompetingGoodsSpecData()
		{
            dal = new BraveRel.DAL.CompetingGoodsSpecData();

        }

        /// <summary>
        /// Passes dbName to the data-layer constructor instead of using its parameterless form.
        /// </summary>
        public CompetingGoodsSpecData(string dbName)
		{
            dal = new BraveRel.DAL.CompetingGoodsSpecData(dbName);
        }
		#region  基本方法
					

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(System.Int64 Id, SqlTransaction tran = null)
		{
			// tran is optional, so Save can run this existence check on the same transaction it
			// later writes in.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// where is handed to the data layer as-is.
			return dal.Exists(where);
		}

		/// <summary>
		/// 添加或修改数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.CompetingGoodsSpecData model)
		{
			// A null transaction makes both the check and the write run without one.
			return Save(model,null);
		}


		/// <summary>
		/// 添加或修改数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.CompetingGoodsSpecData model,SqlTransaction tran)
		{
			// Upsert by Id: an existing row is updated and a missing one added, e.g. Id 42 already
			// stored leads to Update while Id 43 not stored leads to Add. The check and the write
			// are separate calls, both made on tran.
			if(Exists(model.Id, tran))
			{
				return Update(model,tran);
			}
			return Add(model,tran);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.CompetingGoodsSpecData model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.CompetingGoodsSpecData model,SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.CompetingGoodsSpecData model)
		{
			return dal.Update( model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.CompetingGoodsSpecData model,SqlTransaction tran)
		{
			return dal.Update( model,tran );
		}
        /// <summary>
        /// 更新指定字段
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are forwarded unchanged.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新指定字段
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where,tran);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Int64 Id)
		{
			return dal.Delete(Id);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(System.Int64 Id,SqlTransaction tran)
		{
			return dal.Delete(Id,tran);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return dal.DeleteList(ids );
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
			return dal.DeleteList(ids,tran);
		}

        /// <summary>
        /// 按照条件删除
        /// </summary>
        /// <param name="where">WHERE 条件</param>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int result rather than a bool.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 按照条件删除
        /// </summary>
        /// <param name="where">WHERE 条件</param>
        public virtual int DeleteByWhere(string where,SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.CompetingGoodsSpecData GetModel(System.Int64 Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体，通过条件查询
		/// </summary>
        public virtual BraveRel.Model.CompetingGoodsSpecData GetModel(string strWhere)
        {
            // Loads every row matching strWhere and keeps only the first, in whatever order the
            // data layer returns; zero rows gives null.
            List<BraveRel.Model.CompetingGoodsSpecData> models = GetModelList(strWhere);
            if (models.Count > 0)
            {
                return models[0];
            }
            else
            {
                return null;
            }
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
        /// 获得对象实体列表
        /// </summary>
        public virtual List<BraveRel.Model.CompetingGoodsSpecData> GetModelList()
        {
            // Passes an empty filter string, the same call GetAllList makes.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得对象实体列表，通过条件
        /// </summary>
        public virtual List<BraveRel.Model.CompetingGoodsSpecData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得对象实体列表
        /// </summary>
        public virtual List<BraveRel.Model.CompetingGoodsSpecData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads every column by name, so fileNames must include Id,
            // CategoryId, Value, Code, OrderIndex, IsShow, SpecImg and Release, or the row indexer
            // throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得对象实体列表
        /// </summary>
        public virtual List<BraveRel.Model.CompetingGoodsSpecData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is filled by the data layer; the list holds the rows it returned for this
			// pageSize and pageIndex.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
		}




        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        public virtual List<BraveRel.Model.CompetingGoodsSpecData> DataTableToList(DataTable dt)
		{
			// A null table gives an empty list instead of an exception.
			List<BraveRel.Model.CompetingGoodsSpecData> modelList = new List<BraveRel.Model.CompetingGoodsSpecData>();
			if(dt==null)
			{
			    return modelList;
			}

			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.CompetingGoodsSpecData model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.CompetingGoodsSpecData();
					// ToString of a database NULL is an empty string, so an empty value leaves the
					// property at its initial value; non-empty text that is not a number makes
					// long.Parse throw FormatException.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["CategoryId"].ToString()!="")
					{
						model.CategoryId=long.Parse(dt.Rows[n]["CategoryId"].ToString());
					}
					// Text columns are copied unconditionally, so NULL becomes an empty string
					// here, not null.
					model.Value= dt.Rows[n]["Value"].ToString();
					model.Code= dt.Rows[n]["Code"].ToString();
					if(dt.Rows[n]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if(dt.Rows[n]["IsShow"].ToString()!="")
					{
						// Only "1" or any casing of "true" count as true: "True" lowers to "true"
						// and gives true, while "0" or "False" give false.
						if((dt.Rows[n]["IsShow"].ToString()=="1")||(dt.Rows[n]["IsShow"].ToString().ToLower()=="true"))
						{
						model.IsShow=true;
						}
						else
						{
							model.IsShow=false;
						}
					}
					model.SpecImg= dt.Rows[n]["SpecImg"].ToString();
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
            return GetList("");
        }
        #endregion  BasicMethod

        #region  ExtensionMethod



        /// <summary>
        /// 根据分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 根据分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 根据分页获得数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.CompetingGoodsSpecData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Builds a page from one paged query: the mapped rows go into Items in query order and
            // RecordCount takes the count the data layer reports, which is not necessarily
            // Items.Count.
            BraveRel.Model.PageData<BraveRel.Model.CompetingGoodsSpecData> pagedata = new BraveRel.Model.PageData<BraveRel.Model.CompetingGoodsSpecData>();
            int recordCount = 0;
            DataTable table = GetList(strWhere, orderBy, pageSize, pageIndex, out recordCount);
            List<BraveRel.Model.CompetingGoodsSpecData> lisdata = DataTableToList(table);
            foreach (BraveRel.Model.CompetingGoodsSpecData model in lisdata)
            {
                pagedata.Items.Add(model);
            }

            pagedata.RecordCount = recordCount;
            return pagedata;
        }
        #endregion  ExtensionMethod
    }
}
