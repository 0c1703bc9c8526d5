/*
 * Business-layer wrapper for temporary attachment records keyed by a Guid Id, built the same way
 * as the long-keyed attachment class. Each method forwards to one data-access object fixed at
 * construction, and several have an optional SqlTransaction overload. Save picks Update or Add
 * from an Exists check on model.Id, run on the same transaction. Reads either return a DataTable
 * or convert it through DataTableToList. That converter handles some columns differently from the
 * long-keyed class: Category, OrderIndex and Release become long values, and ItemId stays text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	/// <summary>
	/// AttachmentData_Temp
	/// </summary>
	public partial class AttachmentDataTemp
	{
		/// <summary>
		/// Readonly and set by one of the two constructors, so all calls on an instance share this
		/// data-access object.
		/// </summary>
		private readonly BraveRel.DAL.AttachmentDataTemp dal;
        public AttachmentDataTemp()
        {
            dal = new BraveRel.DAL.AttachmentDataTemp();
        }
        public AttachmentDataTemp(string dbName)
        {
            dal = new BraveRel.DAL.AttachmentDataTemp(dbName);
        }
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// tran is optional, so this one overload serves Save both with and without a
			// transaction.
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
        /// 保存一条数据（存在则更新，否则增加）
        /// </summary>
        public virtual bool Save(BraveRel.Model.AttachmentDataTemp model)
        {
            // Passes a null transaction, so the transaction-taking Exists, Update and Add
            // overloads are the ones that run.
            return Save(model,null);
        }

        /// <summary>
        /// 保存一条数据（存在则更新，否则增加）
        /// </summary>
        public virtual bool Save(BraveRel.Model.AttachmentDataTemp model, SqlTransaction tran)
        {
            // Example: a model whose Id matches a stored row is written through Update(model,
            // tran); otherwise Add(model, tran) inserts it. Both run on the same tran as the
            // check.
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
        public virtual bool Add(BraveRel.Model.AttachmentDataTemp model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.AttachmentDataTemp model, SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.AttachmentDataTemp model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.AttachmentDataTemp model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id)
		{
			return dal.Delete(Id);
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id,SqlTransaction tran)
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
        /// 批量删除数据事务
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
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
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.AttachmentDataTemp GetModel(Guid Id)
        {			
			return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.AttachmentDataTemp GetModel(string strWhere)
        {
            // Returns the first converted row, or null when nothing matches. No ordering is
            // applied, so with several matches the row returned follows the query's row order.
            List<BraveRel.Model.AttachmentDataTemp> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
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
        /// 获得前几行数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.AttachmentDataTemp> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表,根据条件
        /// </summary>
        public virtual List<BraveRel.Model.AttachmentDataTemp> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表，根据条件，直接返回model列表
        /// </summary>
        public virtual List<BraveRel.Model.AttachmentDataTemp> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The returned columns must include every column DataTableToList reads by name, or the
            // row indexer throws during conversion.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.AttachmentDataTemp> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned by the data-access call before the table is converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.AttachmentDataTemp> DataTableToList(DataTable dt)
		{
            List<BraveRel.Model.AttachmentDataTemp> AttachmentDataTempList = new List<BraveRel.Model.AttachmentDataTemp>();
            // dt must not be null: its Rows are read directly, so a null table throws
            // NullReferenceException here rather than giving an empty list.
            int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.AttachmentDataTemp AttachmentDataTemp;
				for (int n = 0; n < rowsCount; n++)
				{
                    AttachmentDataTemp = new BraveRel.Model.AttachmentDataTemp();
					// Empty text, including a DBNull value after ToString, leaves Id unassigned.
					// Any other text must be a valid GUID, or Guid.Parse throws and the whole
					// conversion stops.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						AttachmentDataTemp.Id=Guid.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						AttachmentDataTemp.ManufacturersId=Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					AttachmentDataTemp.SaveName= dt.Rows[n]["SaveName"].ToString();
					AttachmentDataTemp.OldName= dt.Rows[n]["OldName"].ToString();
					if(dt.Rows[n]["Size"].ToString()!="")
					{
						AttachmentDataTemp.Size=long.Parse(dt.Rows[n]["Size"].ToString());
					}
					if(dt.Rows[n]["Category"].ToString()!="")
					{
						// Category, OrderIndex and Release all go through long.Parse in this
						// class, so Release is a number rather than a flag; for example, a stored
						// 1 becomes 1L.
						AttachmentDataTemp.Category=long.Parse(dt.Rows[n]["Category"].ToString());
					}
					// ItemId is copied as text with no parsing, so a null or empty column gives an
					// empty string.
					AttachmentDataTemp.ItemId= dt.Rows[n]["ItemId"].ToString();
					if(dt.Rows[n]["OrderIndex"].ToString()!="")
					{
						AttachmentDataTemp.OrderIndex=long.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						AttachmentDataTemp.Release=long.Parse(dt.Rows[n]["Release"].ToString());
					}
					
					AttachmentDataTempList.Add(AttachmentDataTemp);
				}
			}
			return AttachmentDataTempList;
		}

        /// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetAllList()
		{
			return GetList("");
		}

        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex,out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.AttachmentDataTemp> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.AttachmentDataTemp> pageData = new PageData<Model.AttachmentDataTemp>();
            int Counts = 0;
            // Counts from the paged query becomes RecordCount, and each converted row is appended
            // to Items in table order.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<Model.AttachmentDataTemp> attachList = DataTableToList(dt);
            foreach (Model.AttachmentDataTemp attachData in attachList)
            {
                pageData.Items.Add(attachData);
            }
            pageData.RecordCount = Counts;
            return pageData;
        }
        #endregion  BasicMethod

        
	}
}
