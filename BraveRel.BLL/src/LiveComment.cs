/*
 * Forwards live-comment records between callers and one data access object held in dal. Most
 * methods pass their arguments straight through and return the DAL's result. Save combines Exists,
 * Update and Add under one optional SqlTransaction. The list and paging methods fetch a DataTable
 * and turn it into LiveComment models through DataTableToList, and GetModel(string) and
 * GetPageData build on that conversion. Every member is virtual, so an override of Exists, Add,
 * Update, GetList or DataTableToList also changes what the methods built on them do.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Microsoft.CSharp; 
using System.Data.SqlClient;   
namespace BraveRel.BLL
{
	/// <summary>
	/// 直播互动
	/// </summary>
	public class LiveComment
	{
		/// <summary>
		/// The field initializer builds the DAL used by the parameterless constructor. The dbName
		/// constructor assigns a replacement in its body, which readonly permits only inside a
		/// constructor, so an instance never switches DAL afterwards.
		/// </summary>
		private readonly BraveRel.DAL.LiveComment dal=new BraveRel.DAL.LiveComment();
		public LiveComment()
		{}
        /// <summary>
        /// dbName goes straight to the DAL constructor; what it selects is decided there.
        /// </summary>
        public LiveComment(string dbName)
        {
            dal = new BraveRel.DAL.LiveComment(dbName);
        }
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran defaults to null so callers outside a transaction can leave it out. Save passes
			// its own transaction here so the check runs inside the same transaction as the write
			// that follows it.
			return dal.Exists(Id, tran);
		}	
        /// <summary>
        /// 根据条件判断是否存在该数据
        /// </summary>
        /// <param name="where">条件，注意不要加 WHERE</param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
		/// <summary>
		/// 保存记录
		/// </summary>
		public virtual bool Save(BraveRel.Model.LiveComment model)
		{
            // A null transaction is passed on, so even without one the work goes through the tran
            // overloads of Exists, Update and Add, not the single-argument ones.
            return Save(model, null);
		}

        /// <summary>
        /// 保存记录（事务专用）
        /// </summary>
        public virtual bool Save(BraveRel.Model.LiveComment model, SqlTransaction tran)
        {
            // Chooses between update and insert by primary key. If model.Id = 7 is already stored,
            // Update(model, tran) runs and Add is skipped; with no row 7, Add(model, tran) inserts
            // instead. The result is whatever bool the chosen call returns.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            return Add(model, tran);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LiveComment model)
		{
			return dal.Add(model);
		}
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LiveComment model,SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LiveComment model)
		{
			return dal.Update(model);
		}
        /// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LiveComment model,SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are raw SQL fragments handed on unchanged; nothing in this layer
            // inspects them.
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
		public virtual bool DeleteList(string ids)
		{
			// ids arrives as one string and is passed on as is; how it is split is left to the
			// DAL.
			return dal.DeleteList(ids );
		}
        /// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
			return dal.DeleteList(ids ,tran);
		}
        /// <summary>
        /// 根据条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int result, whereas DeleteList returns a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.LiveComment GetModel(long Id)
		{
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.LiveComment GetModel(string strWhere)
        {
            // Converts every matching row and then keeps only the first. An empty result gives
            // null, so callers must test for null before using the model.
            List<BraveRel.Model.LiveComment> models = this.GetModelList(strWhere);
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
        /// 为了兼容老系统
        /// </summary>
        /// <param name="strWhere">条件，注意不要加 WHERE</param>
        /// <returns></returns>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得数据列表
        /// 为了兼容老系统
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.LiveComment> GetModelList()
		{
			// Sends the same empty condition that GetAllList sends, but returns models instead of
			// a DataTable.
			DataTable dt=dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.LiveComment> GetModelList(string strWhere)
		{
			DataTable dt=dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LiveComment> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The columns chosen through fileNames must include every column DataTableToList
            // reads: Id, LiveId, CustomerId, Content and CreateTime. Indexing a DataRow by a
            // column name its table lacks throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public virtual List<BraveRel.Model.LiveComment> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL fills Counts through out and it is returned to the caller untouched; only
            // the DataTable is converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveComment> DataTableToList(DataTable dt)
		{
			// A table with no rows yields an empty list, never null; a null dt throws on dt.Rows.
			List<BraveRel.Model.LiveComment> modelList = new List<BraveRel.Model.LiveComment>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.LiveComment model;
                for (int n = 0; n < rowsCount; n++)
				{
				    model = new BraveRel.Model.LiveComment();
					// A database NULL arrives as DBNull, whose ToString() is an empty string. The
					// check then leaves the property at the model's default instead of calling
					// long.Parse. Non-numeric text still throws FormatException and stops the
					// whole conversion.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id= long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["LiveId"].ToString()!="")
					{
						model.LiveId= long.Parse(dt.Rows[n]["LiveId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						// Guid.Parse throws FormatException on text that is not a Guid.
						model.CustomerId= Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					// Content is copied without a check, so a NULL becomes an empty string rather
					// than staying at the model's default.
					model.Content=dt.Rows[n]["Content"].ToString();
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// Parses the value's text form using the current culture's date settings.
						model.CreateTime= DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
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
           // Calls this.GetList, so a subclass override of GetList(string) also changes what this
           // returns.
           return this.GetList("");
        }
        /// <summary>
        /// 获得数据列表（比DataSet效率高，推荐使用）
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得数据列表（比DataSet效率高，推荐使用）
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.LiveComment> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.LiveComment> pageData = new BraveRel.Model.PageData<BraveRel.Model.LiveComment>();

            int Counts = 0;
            // Goes through this.GetList rather than dal, so overrides apply. The initial 0 in
            // Counts is replaced by the out argument.
            DataTable DT = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.LiveComment> list = this.DataTableToList(DT);
            foreach (BraveRel.Model.LiveComment model in list)
            {
                // Adds each model to the Items collection, which must already exist once PageData
                // is constructed.
                pageData.Items.Add(model);
            }

            // RecordCount comes from the DAL's out value, not from list.Count.
            pageData.RecordCount = Counts;
            return pageData;
        }
		#endregion  BasicMethod
	}
}
