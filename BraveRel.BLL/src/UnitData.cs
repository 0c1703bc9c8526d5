/*
 * Business-layer wrapper for unit records keyed by a long Id. Each call forwards to the
 * BraveRel.DAL.UnitData in dal, and DataTableToList maps the returned DataTables to
 * BraveRel.Model.UnitData. Save decides between Update and Add by probing Exists on the caller's
 * transaction. The mapper accepts a null table and reads QuarazoDataId, CustomerId and IsAgency
 * only when those columns are present, so queries of different shapes can share it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
	public class UnitData 
	{
		/// <summary>
		/// Set in a constructor and never replaced afterwards.
		/// </summary>
		private readonly BraveRel.DAL.UnitData dal;
		public UnitData()
		{
			// The default DAL constructor picks its own connection.
			this.dal = new BraveRel.DAL.UnitData();
		}
		/// <summary>
		/// 数据库链接
		/// </summary>
		/// <param name="dbName"></param>
		public UnitData(string dbName)
		{
			// dbName is handed to the DAL unchanged.
			this.dal = new BraveRel.DAL.UnitData(dbName);
		}	
		
		#region  BasicMethod

        /// <summary>
        /// 是否存主键ID的记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Id is long, so values above int.MaxValue pass through intact.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存指定条件的记录 
		/// </summary>
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}
		/// <summary>
		/// 保存一条数据
		/// </summary>
        public virtual bool Save(BraveRel.Model.UnitData model)
		{
			// Uses a null transaction for both the probe and the write.
			return Save(model, null);
		}
		/// <summary>
		/// 保存一条数据
		/// </summary>
        public virtual bool Save(BraveRel.Model.UnitData model, SqlTransaction tran)
		{
			// Update or insert is chosen by Exists(model.Id), which runs on tran too.
			if (Exists(model.Id, tran))
			{
				return Update(model, tran);
			}
			else
			{
				// Taken when Exists finds no row for model.Id; Add's result is returned as is.
				return Add(model, tran);
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.UnitData model)
		{
			return dal.Add(model);
		}
        public virtual bool Add(BraveRel.Model.UnitData model, SqlTransaction tran)
		{
			// The caller's transaction is passed through; commit and rollback stay with the
			// caller.
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.UnitData model)
		{
			return dal.Update(model);
		}
        public virtual bool Update(BraveRel.Model.UnitData model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
		/// <summary>
		/// 更新记录 -- 设置更新内容
		/// </summary>
        public virtual bool Update(string setAttSql, string where)
		{
			// The set text and the where text are forwarded as given.
			return dal.Update(setAttSql,where);
		}
		/// <summary>
		/// 更新记录 -- 设置更新内容
		/// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			return dal.Update(setAttSql,where,tran);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(long Id)
		{
			// The long Id matches the type used by Exists and GetModel.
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
			return dal.DeleteList(ids);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			// ids is forwarded as one string with the transaction.
			return dal.DeleteList(ids, tran);
		}
		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			// Returns the DAL's int result.
			return dal.DeleteByWhere(where, tran);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.UnitData GetModel(long Id)
		{
			return dal.GetModel(Id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.UnitData GetModel(string strWhere)
		{
			// Maps every row that matches strWhere and returns the first, or null when there are
			// none.
			List<BraveRel.Model.UnitData> modelList = GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// 得到数据集DataTable行数 列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// Top数量 得到数据集DataTable行数 列表
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames, string strWhere,string orderBy)
		{
			return dal.GetList(top, fileNames, strWhere, orderBy);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.UnitData> GetModelList()
		{
			// An empty where string adds no filter here.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.UnitData> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.UnitData> GetModelList(int top,string fileNames, string strWhere,string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表，分页器
		/// </summary>
        public virtual List<BraveRel.Model.UnitData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            // Counts is filled by the DAL; only the page rows in dt are mapped.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 数据表转换数据集DataTable -> List
		/// </summary>
        public virtual List<BraveRel.Model.UnitData> DataTableToList(DataTable dt)
		{
            List<BraveRel.Model.UnitData> modelList = new List<BraveRel.Model.UnitData>();
			// A null table or null Rows gives rowsCount 0, so this method returns an empty list
			// instead of throwing.
			int rowsCount = dt!=null&&dt.Rows!=null?dt.Rows.Count:0;
			if (rowsCount > 0)
			{
                BraveRel.Model.UnitData model;
				for (int n = 0; n < rowsCount; n++)
				{
                    model = new BraveRel.Model.UnitData();
                    if (dt.Rows[n]["Id"].ToString() != "")
					{
						// long.Parse runs only on non-empty text; a NULL Id is left at its
						// default.
						model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						// Non-empty text must be in Guid format, or new Guid throws
						// FormatException.
						model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
					}
                    // NULL becomes an empty string through ToString.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
					{
						model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
                    if (dt.Rows[n]["Release"].ToString() != "")
					{
						// "1", or "true" in any case, maps to true, and other non-empty text, such
						// as "0", maps to false. An empty value leaves Release at its default.
						if ((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
                            model.Release = true;
						}
						else
						{
                            model.Release = false;
						}
					}
                    // QuarazoDataId, CustomerId and IsAgency are read only when the table has those
                    // columns, so queries without them still map.
                    if (dt.Columns.Contains("QuarazoDataId") && dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = new Guid(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    if (dt.Columns.Contains("CustomerId") && dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Columns.Contains("IsAgency") && dt.Rows[n]["IsAgency"].ToString() != "")
                    {
                        // bool.Parse accepts only "True" or "False" text in any case, a narrower
                        // rule than the 1-or-true test used for Release and IsFromSupply.
                        model.IsAgency = bool.Parse(dt.Rows[n]["IsAgency"].ToString());
                    }
                    // IsFromSupply has no Columns.Contains guard, so every table passed here must
                    // include this column, as it must include Id, ManufacturersId, Name,
                    // OrderIndex and Release.
                    if (dt.Rows[n]["IsFromSupply"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsFromSupply"].ToString() == "1") || (dt.Rows[n]["IsFromSupply"].ToString().ToLower() == "true"))
                        {
                            model.IsFromSupply = true;
                        }
                        else
                        {
                            model.IsFromSupply = false;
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
			// Shortcut for the unfiltered DataTable query.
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
			// fldName goes to the DAL unchanged along with the paging arguments.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

		#endregion  BasicMethod
        public virtual PageData<BraveRel.Model.UnitData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.UnitData> pageData = new PageData<Model.UnitData>();
            int Counts = 0;
            // Calls the virtual GetList on this, so a subclass override of it affects GetPageData
            // too.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            List<BraveRel.Model.UnitData> lst = this.DataTableToList(dt);
            foreach (var item in lst)
            {
                pageData.Items.Add(item);
            }
            // RecordCount takes the DAL's Counts, not the number of items copied.
            pageData.RecordCount = Counts;
            return pageData;
        }
	}
}
