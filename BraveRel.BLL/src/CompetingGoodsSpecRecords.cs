/*
 * Business layer over the data-access class for competing-goods spec record rows: each call goes
 * to one data-layer instance made in the constructor, optionally on a caller's SqlTransaction, and
 * list queries are mapped to models by DataTableToList. There are no update methods, and Save only
 * inserts, treating an Id that already exists as done. ExistsSql adds a check on a raw query that
 * looks only at whether any row came back. GetModel(string) and GetPageData are built on the list
 * calls, and all members are virtual.
 */
using BraveRel.Model;
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	/// <summary>
	///竞品规格记录表 业务逻辑类CompetingGoodsSpecRecords 。
	/// </summary>
	public class CompetingGoodsSpecRecords
	{
        /// <summary>
        /// Shared by every method and set only in a constructor.
        /// </summary>
        private readonly BraveRel.DAL.CompetingGoodsSpecRecords dal;
        /// <summary>
        /// 所属数据库
        /// </summary>
        public string _dbName = "";
		public CompetingGoodsSpecRecords()
		{
            dal = new BraveRel.DAL.CompetingGoodsSpecRecords();

        }

        public CompetingGoodsSpecRecords(string dbName)
		{
            this._dbName = dbName;
            dal = new BraveRel.DAL.CompetingGoodsSpecRecords(dbName);
        }
		#region  基本方法
					

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(System.Int64 Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}

        public virtual bool ExistsSql(string sql)
        {
            // The using block disposes the reader before the result leaves the method.
            using (SqlDataReader dataReader = dal.ExecuteReader(sql))
            {
                // True as soon as the query yields at least one row, whatever its values: SELECT
                // COUNT(*) returns one row even when the count is 0, so such a query gives true.
                return dataReader.HasRows;
            }
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}

		/// <summary>
		/// 添加或修改数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.CompetingGoodsSpecRecords model)
		{
			// Passes a null transaction.
			return Save(model,null);
		}


		/// <summary>
		/// 添加或修改数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.CompetingGoodsSpecRecords model,SqlTransaction tran)
		{
			// An existing Id returns true without writing, so changed fields of an already stored
			// record are not saved; only a new Id reaches Add.
			if(Exists(model.Id, tran))
			{
				return true;
			}
			return Add(model,tran);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.CompetingGoodsSpecRecords model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.CompetingGoodsSpecRecords model,SqlTransaction tran)
		{
			return dal.Add(model,tran);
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
            // where is passed through unchanged and the int comes from the data layer.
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
        public virtual BraveRel.Model.CompetingGoodsSpecRecords GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体，支持非主键情形，通过条件查询
		/// </summary>
        public virtual BraveRel.Model.CompetingGoodsSpecRecords GetModel(string strWhere)
        {
            // First match or null; which row comes first depends on the order the data layer
            // returns.
            List<BraveRel.Model.CompetingGoodsSpecRecords> models = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.CompetingGoodsSpecRecords> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得对象实体列表，通过条件
        /// </summary>
        public virtual List<BraveRel.Model.CompetingGoodsSpecRecords> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得对象实体列表
        /// </summary>
        public virtual List<BraveRel.Model.CompetingGoodsSpecRecords> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames must include Id, RecordId, ParentId and SpecId, since DataTableToList
            // reads each by name and the row indexer throws ArgumentException for a missing
            // column.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得对象实体列表
        /// </summary>
        public virtual List<BraveRel.Model.CompetingGoodsSpecRecords> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
		}




        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        public virtual List<BraveRel.Model.CompetingGoodsSpecRecords> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.CompetingGoodsSpecRecords> modelList = new List<BraveRel.Model.CompetingGoodsSpecRecords>();
			// Null input gives an empty list.
			if(dt==null)
			{
			    return modelList;
			}

			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.CompetingGoodsSpecRecords model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.CompetingGoodsSpecRecords();
					// ToString of a database NULL is empty, so such a column leaves the property
					// at its initial value.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["RecordId"].ToString()!="")
					{
					// Guid.Parse needs valid GUID text; any other non-empty value throws
					// FormatException.
					model.RecordId= Guid.Parse( dt.Rows[n]["RecordId"].ToString());
					}
					if(dt.Rows[n]["ParentId"].ToString()!="")
					{
						model.ParentId=long.Parse(dt.Rows[n]["ParentId"].ToString());
					}
					if(dt.Rows[n]["SpecId"].ToString()!="")
					{
						model.SpecId=long.Parse(dt.Rows[n]["SpecId"].ToString());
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
            // Same empty filter as GetModelList().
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
        public virtual BraveRel.Model.PageData<BraveRel.Model.CompetingGoodsSpecRecords> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // RecordCount is the count the data layer reports through the out parameter, while
            // Items holds only the rows returned for this page request.
            BraveRel.Model.PageData<BraveRel.Model.CompetingGoodsSpecRecords> pagedata = new BraveRel.Model.PageData<BraveRel.Model.CompetingGoodsSpecRecords>();
            int recordCount = 0;
            DataTable table = GetList(strWhere, orderBy, pageSize, pageIndex, out recordCount);
            List<BraveRel.Model.CompetingGoodsSpecRecords> lisdata = DataTableToList(table);
            foreach (BraveRel.Model.CompetingGoodsSpecRecords model in lisdata)
            {
                pagedata.Items.Add(model);
            }

            pagedata.RecordCount = recordCount;
            return pagedata;
        }
        #endregion  ExtensionMethod
    }
}
