/*
 * Business-layer wrapper over the invite record data-access object, forwarding nearly every call
 * to the private dal instance with an optional SqlTransaction. The model-returning reads all feed
 * their DataTable into DataTableToList, which parses column text into
 * Model.DistributionInviteRecord fields. Save decides between Update and Add through Exists.
 * GetModel(string) and GetPageData are composed from the list methods. All public methods are
 * virtual.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data.SqlClient;
using LitJson;

namespace BraveRel.BLL
{
	/// <summary>
	/// DistributionInviteRecord
	/// </summary>
	public class DistributionInviteRecord
	{
		/// <summary>
		/// The dbName constructor runs after this initializer and replaces the instance it built.
		/// </summary>
		private readonly BraveRel.DAL.DistributionInviteRecord dal=new BraveRel.DAL.DistributionInviteRecord();
		public DistributionInviteRecord(){}
        public DistributionInviteRecord(string dbName)
        {
            dal = new BraveRel.DAL.DistributionInviteRecord(dbName);
        }
		#region  BasicMethod


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Save hands its transaction here so the lookup runs in the same transaction as the
            // following write.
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
		/// 保存一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.DistributionInviteRecord model)
		{
			return Save(model, null);
		}
        /// <summary>
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionInviteRecord model,SqlTransaction tran)
        {
            // Existence of model.Id decides the write: an existing row goes to Update, otherwise
            // Add. Example: Id 0 with no row 0 stored inserts a new record.
            if (this.Exists(model.Id, tran))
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
		public virtual bool Add(BraveRel.Model.DistributionInviteRecord model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionInviteRecord model,SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionInviteRecord model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionInviteRecord model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
		/// <summary>
		/// 根据条件更新
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			// setAttSql and where are forwarded as raw text, and the result is a bool, not a
			// count.
			return dal.Update(setAttSql,where);
		}

        /// <summary>
        /// 根据条件更新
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
            return dal.DeleteList(ids, tran);
        }
		/// <summary>
		/// 根据where语句删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Returns the data layer's int, unlike the bool-returning deletes.
			return dal.DeleteByWhere(where);
		}

        /// <summary>
        /// 根据where语句删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where,SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.DistributionInviteRecord GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

        public virtual BraveRel.Model.DistributionInviteRecord GetModel(string strWhere)
        {
            // Maps all matching rows and returns the first, or null when the list is empty. The
            // choice depends on the data layer's row order.
            List<BraveRel.Model.DistributionInviteRecord> items = this.GetModelList(strWhere);
            if (items.Count > 0)
            {
                return items[0];
            }
            else
            {
                return null;
            }
        }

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
        public virtual List<BraveRel.Model.DistributionInviteRecord> GetModelList()
		{
			DataTable dt=dal.GetList("");
			return DataTableToList(dt);
		}
        public virtual List<BraveRel.Model.DistributionInviteRecord> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.DistributionInviteRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The column-limited table must still hold every column DataTableToList reads, or the
            // DataRow indexer throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionInviteRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.DistributionInviteRecord> DataTableToList(DataTable dt)
		{
            // dt must not be null, because its Rows are read at once and a null table throws
            // NullReferenceException. A table with zero rows gives an empty list.
            List<BraveRel.Model.DistributionInviteRecord> modelList = new List<BraveRel.Model.DistributionInviteRecord>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.DistributionInviteRecord model;
				for (int n = 0; n < rowsCount; n++)
				{
                    model = new BraveRel.Model.DistributionInviteRecord();
					// DBNull prints as an empty string, so guarded fields keep their defaults for
					// null columns. Unparsable non-empty text throws and ends the whole mapping.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
					{
						model.QuarazoDataId= Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
					}
                    if (dt.Rows[n]["ScanTime"].ToString() != "")
					{
						// DateTime.Parse reads text that ToString produced under the current
						// culture, so both steps share one date format.
						model.ScanTime=DateTime.Parse(dt.Rows[n]["ScanTime"].ToString());
					}
					model.WXOpenId=dt.Rows[n]["WXOpenId"].ToString();
					// CodeToStaffId is kept as text, so unlike StaffId no Guid parse happens, and
					// a null column becomes an empty string.
					model.CodeToStaffId=dt.Rows[n]["CodeToStaffId"].ToString();
                    if (dt.Rows[n]["CodeToDistributionId"].ToString() != "")
					{
						model.CodeToDistributionId=long.Parse(dt.Rows[n]["CodeToDistributionId"].ToString());
					}
                    if (dt.Rows[n]["StaffId"].ToString() != "")
					{
						model.StaffId= Guid.Parse(dt.Rows[n]["StaffId"].ToString());
					}
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
						// Only 1 or a case-insensitive true sets true; for example, True from a
						// bool column gives true and 0 gives false.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
							model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					model.Creater=dt.Rows[n]["Creater"].ToString();

					// Rows are appended in table order, so the list keeps the data layer's
					// ordering.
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
			// Uses the same empty condition as GetModelList(), but returns the raw table.
			return GetList("");
		}
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获取指定列分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName,strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.DistributionInviteRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Maps one fetched page into Items and copies the out count into RecordCount. The 0
            // given to rcount is always overwritten by the out call.
            PageData<BraveRel.Model.DistributionInviteRecord> pagedata = new PageData<BraveRel.Model.DistributionInviteRecord>();
            int rcount = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out rcount);
            List<BraveRel.Model.DistributionInviteRecord> Items = DataTableToList(dt);
            foreach(var item in Items)
            {
                pagedata.Items.Add(item);
            }
            pagedata.RecordCount = rcount;
            return pagedata;
        }
        #endregion  BasicMethod


	}
}
