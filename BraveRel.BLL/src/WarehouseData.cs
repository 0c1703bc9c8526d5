/*
 * Business-layer wrapper for warehouse rows, which are keyed by a long id. Each operation is
 * handed to a DAL WarehouseData object that the constructor makes once, with or without a database
 * name, and the transaction overloads pass the caller's SqlTransaction along. Save checks Exists
 * on the id and then updates or inserts. List methods convert the DAL's DataTables through
 * DataTableToList, which reads lower-case column names onto a Model.WarehouseData, and
 * GetModel(string) and GetPageData are built on those list paths.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using System.Collections.Generic;

namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类WarehouseData 的摘要说明
	/// </summary>
	public class WarehouseData
	{
		/// <summary>
		/// Readonly and set once by whichever constructor runs.
		/// </summary>
		private readonly BraveRel.DAL.WarehouseData dal;
		#region 类构造
		public WarehouseData()
		{
			dal = new BraveRel.DAL.WarehouseData();
		}

        //带数据连接参数构造的函数
        public WarehouseData(string dbName)
        {
            // dbName goes only to the DAL; this class keeps no copy of it.
            dal = new BraveRel.DAL.WarehouseData(dbName);
        }
        #endregion


        #region  常用方法

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long id, SqlTransaction tran = null)
		{
			return dal.Exists(id, tran);
		}
		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}

		/// <summary>
		/// 操作的整体require
		/// </summary>
		public virtual bool Save(BraveRel.Model.WarehouseData model)
		{
			// A null tran means the tran-taking Exists, Update and Add are all called with tran
			// null.
			return Save(model,null);
		}
		/// <summary>
		/// 操作的整体require
		/// </summary>
		public virtual bool Save(BraveRel.Model.WarehouseData model,SqlTransaction tran)
		{
			// The lower-case id decides between insert and update. The existence check is given
			// tran too, so it sees rows written earlier in that transaction.
			if (Exists(model.id, tran))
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
		public virtual bool Add(BraveRel.Model.WarehouseData model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WarehouseData model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WarehouseData model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WarehouseData model,SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}


		/// <summary>
		/// 批量更新数据的sql
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
        {
			return dal.Update(setAttSql, where);
		}
		/// <summary>
		/// 批量更新数据的sql
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			return dal.Update(setAttSql, where,tran);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long id)
		{
			return dal.Delete(id);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long id, SqlTransaction tran)
		{
			return dal.Delete(id,tran);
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
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			return dal.DeleteList(ids, tran);
		}

		/// <summary>
		/// 根据条件去删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 根据条件去删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			return dal.DeleteByWhere(where,tran);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.WarehouseData GetModel(long id)
		{
			return dal.GetModel(id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.WarehouseData GetModel(string strWhere)
		{
			// Returns the first match in the DAL's row order, or null when there is none. The full
			// matching list is built before the first is taken.
			List<BraveRel.Model.WarehouseData> li = GetModelList(strWhere);
			if(li.Count > 0)
				return li[0];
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
		public virtual List<BraveRel.Model.WarehouseData> GetModelList()
		{
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.WarehouseData> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.WarehouseData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// If fileNames drops a column that DataTableToList reads by name, the DataRow indexer
			// throws ArgumentException.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.WarehouseData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将数据库获取的
        /// </summary>
        public virtual List<BraveRel.Model.WarehouseData> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.WarehouseData> modelList = new List<BraveRel.Model.WarehouseData>();
            // dt must not be null, because Rows is read with no check and a null table throws
            // NullReferenceException. GetModelList and GetPageData pass the DAL's table straight
            // in.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.WarehouseData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.WarehouseData();
                    // A NULL id leaves the property at its default; any non-numeric text throws
                    // FormatException from long.Parse.
                    if (dt.Rows[n]["id"].ToString() != "")
                    {
                        model.id = long.Parse(dt.Rows[n]["id"].ToString());
                    }
                    if (dt.Rows[n]["manufacturersId"].ToString() != "")
                    {
                        // manufacturersId is parsed as a long here, whereas the visit classes read
                        // their ManufacturersId as a Guid.
                        model.manufacturersId = long.Parse(dt.Rows[n]["manufacturersId"].ToString());
                    }
                    // name, warehouseNo and address are copied as text without a check, so a NULL
                    // yields an empty string.
                    model.name = dt.Rows[n]["name"].ToString();
                    model.warehouseNo = dt.Rows[n]["warehouseNo"].ToString();
                    model.address = dt.Rows[n]["address"].ToString();
                    if (dt.Rows[n]["isDefault"].ToString() != "")
                    {
                        // Only "1" or "true" in any letter case give true; a bit column reads as
                        // "True" and matches after ToLower. "0", "False" or any other non-empty
                        // text give false, and a NULL skips the block and leaves the default.
                        if ((dt.Rows[n]["isDefault"].ToString() == "1") || (dt.Rows[n]["isDefault"].ToString().ToLower() == "true"))
                        {
                            model.isDefault = true;
                        }
                        else
                        {
                            model.isDefault = false;
                        }
                    }
                    if (dt.Rows[n]["release"].ToString() != "")
                    {
                        if ((dt.Rows[n]["release"].ToString() == "1") || (dt.Rows[n]["release"].ToString().ToLower() == "true"))
                        {
                            model.release = true;
                        }
                        else
                        {
                            model.release = false;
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
			// Goes through this class's virtual GetList(string), so an override of that method
			// changes this result, while GetModelList() calls dal directly.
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
			// Returned unconverted, so selecting a subset of fields with fldName cannot trip the
			// column reads in DataTableToList.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

		public virtual PageData<BraveRel.Model.WarehouseData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			PageData<BraveRel.Model.WarehouseData> pageData = new PageData<BraveRel.Model.WarehouseData>();
			int Counts = 0;
			// Counts is an out argument that the query always sets, and it becomes RecordCount,
			// while Items holds only the models converted from this page's table. A null table
			// from the DAL would throw inside DataTableToList.
			DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			foreach (BraveRel.Model.WarehouseData model in DataTableToList(dt))
			{
				pageData.Items.Add(model);
			}
			pageData.RecordCount = Counts;
			return pageData;
		}
		#endregion
	}
}
