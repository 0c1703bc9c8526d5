/*
 * Business-layer wrapper for attachment records keyed by a long Id. Nearly every method passes its
 * arguments unchanged to one data-access object created in the constructor, and many methods have
 * an overload that also takes a caller-supplied SqlTransaction. Save decides between update and
 * insert by calling Exists first. The read methods fetch a DataTable through that object and hand
 * it to DataTableToList, which builds one model per row by column name. GetModel(string) and
 * GetPageData are built on top of those lists.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;


namespace BraveRel.BLL
{
	/// <summary>
	/// AttachmentData
	/// </summary>
	public partial class AttachmentData
	{
		/// <summary>
		/// Set once by whichever constructor runs and never replaced, so every call on an instance
		/// goes to the same data-access object.
		/// </summary>
		private readonly BraveRel.DAL.AttachmentData dal;
        public AttachmentData()
        {
            dal = new BraveRel.DAL.AttachmentData();
        }
        /// <summary>
        /// dbName is passed straight to the data-access constructor; the parameterless constructor
        /// above calls the parameterless data-access constructor instead.
        /// </summary>
        public AttachmentData(string dbName)
        {
            dal = new BraveRel.DAL.AttachmentData(dbName);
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
        /// 保存一条数据（存在则更新，否则增加）
        /// </summary>
        public virtual bool Save(BraveRel.Model.AttachmentData model)
        {
            // Delegates with a null transaction. The call therefore ends in the transaction-taking
            // Exists, Update and Add overloads with tran null, not in the transaction-free Add and
            // Update.
            return Save(model, null);
        }
        /// <summary>
        /// 执行sql语句
        /// </summary>
        /// <param name="SQLString"></param>
        /// <returns></returns>
        public virtual int ExecuteSql(string SQLString)
        {
            // Forwards the statement text unchanged to the data-access executeSql and returns its
            // integer result.
            return dal.executeSql(SQLString);
        }
        /// <summary>
        /// 保存一条数据（存在则更新，否则增加）
        /// </summary>
        public virtual bool Save(BraveRel.Model.AttachmentData model, SqlTransaction tran)
        {
            // Update or insert is decided only by whether a row with model.Id exists, and both the
            // check and the write use the same tran. Example: if Id 42 is present the call goes to
            // Update(model, tran); if Id 42 is absent it goes to Add(model, tran).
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
        public virtual bool Add(BraveRel.Model.AttachmentData model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.AttachmentData model, SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.AttachmentData model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.AttachmentData model, SqlTransaction tran)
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
		public virtual bool Delete(long Id)
		{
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
		public virtual BraveRel.Model.AttachmentData GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体，根据条件
		/// </summary>
		public virtual BraveRel.Model.AttachmentData GetModel(string strWhere)
		{
            // Loads every matching row into models and returns the first, or null when nothing
            // matches. No order is applied here, so with several matches the row returned depends
            // on the order the query gives back.
            List<BraveRel.Model.AttachmentData> list = GetModelList(strWhere);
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
		public virtual List<BraveRel.Model.AttachmentData> GetModelList()
        {
            // An empty filter string is passed for the unfiltered list; GetAllList uses the same
            // empty-filter form.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表,根据条件
        /// </summary>
        public virtual List<BraveRel.Model.AttachmentData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表，根据条件，直接返回model列表
        /// </summary>
        public virtual List<BraveRel.Model.AttachmentData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Whatever column selection is passed, the returned table must still contain every
            // column DataTableToList reads by name, or the row indexer throws.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.AttachmentData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned by the data-access call before conversion starts, so it is set
            // even when the page holds no rows.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.AttachmentData> DataTableToList(DataTable dt)
		{
            List<BraveRel.Model.AttachmentData> AttachmentDataList = new List<BraveRel.Model.AttachmentData>();
            // A null table yields an empty list instead of an exception. A table with no rows
            // reaches the same result through the count check below.
            if (dt == null)
            {
                return AttachmentDataList;
            }
            int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.AttachmentData AttachmentData;
				for (int n = 0; n < rowsCount; n++)
				{
                    AttachmentData = new BraveRel.Model.AttachmentData();
					// An empty string skips the assignment and leaves the model's default; a
					// DBNull value also becomes an empty string through ToString. A non-empty
					// value that does not parse makes long.Parse throw, which aborts the whole
					// conversion.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						AttachmentData.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["IsDefault"].ToString() != "")
					{
						// Treats "1", or "true" in any letter case, as true and any other
						// non-empty text as false. For example "True" gives true and "0" gives
						// false.
						if ((dt.Rows[n]["IsDefault"].ToString() == "1") || (dt.Rows[n]["IsDefault"].ToString().ToLower() == "true"))
						{
							AttachmentData.IsDefault = true;
						}
						else
						{
							AttachmentData.IsDefault = false;
						}
					}
                    if (dt.Rows[n]["IsWaterMark"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsWaterMark"].ToString() == "1") || (dt.Rows[n]["IsWaterMark"].ToString().ToLower() == "true"))
                        {
                            AttachmentData.IsWaterMark = true;
                        }
                        else
                        {
                            AttachmentData.IsWaterMark = false;
                        }
                    }
                    if (dt.Rows[n]["IsMatch"].ToString() != "")
					{
						if ((dt.Rows[n]["IsMatch"].ToString() == "1") || (dt.Rows[n]["IsMatch"].ToString().ToLower() == "true"))
						{
							AttachmentData.IsMatch = true;
						}
						else
						{
							AttachmentData.IsMatch = false;
						}
					}

					// Text columns are copied without an empty check, so a null column value
					// becomes an empty string rather than null.
					AttachmentData.RelativePath= dt.Rows[n]["RelativePath"].ToString();
					AttachmentData.SaveName= dt.Rows[n]["SaveName"].ToString();
					AttachmentData.OldName= dt.Rows[n]["OldName"].ToString();
					if (dt.Rows[n]["Size"].ToString() != "")
					{
						AttachmentData.Size = long.Parse(dt.Rows[n]["Size"].ToString());
					}
					if (dt.Rows[n]["Category"].ToString() != "")
					{
						AttachmentData.Category = int.Parse(dt.Rows[n]["Category"].ToString());
					}
					if (dt.Rows[n]["ItemId"].ToString() != "")
					{
						AttachmentData.ItemId = long.Parse(dt.Rows[n]["ItemId"].ToString());
					}
					if (dt.Rows[n]["OrderIndex"].ToString() != "")
					{
						AttachmentData.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if (dt.Rows[n]["Release"].ToString() != "")
					{
						if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
						{
							AttachmentData.Release = true;
						}
						else
						{
							AttachmentData.Release = false;
						}
					}
					if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						// Guid.Parse throws on text that is not a GUID, which ends the conversion
						// of the whole table.
						AttachmentData.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}

					AttachmentDataList.Add(AttachmentData);
				}
			}
			return AttachmentDataList;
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
        public virtual PageData<BraveRel.Model.AttachmentData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.AttachmentData> pageData = new PageData<Model.AttachmentData>();
            int Counts = 0;
            // Counts, filled by the paged query, is stored as RecordCount, while Items receives
            // the models converted from the returned rows.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<Model.AttachmentData> attachList = DataTableToList(dt);
            foreach(Model.AttachmentData attachData in attachList)
            {
                pageData.Items.Add(attachData);
            }
            pageData.RecordCount=Counts;
            return pageData;
        }
        #endregion  BasicMethod

        
	}
}
