/*
 * Business-layer access to customer concern records, keyed by long Id. Each call is forwarded to
 * one BraveRel.DAL.CustomerConcernRecord in dal. Reads arrive as DataTable. DataTableToList turns
 * them into BraveRel.Model.CustomerConcernRecord objects, parsing the numeric, Guid, DateTime and
 * Release columns and copying Remark as text. Save runs Exists on the model's Id and then Update
 * or Add, passing the optional SqlTransaction to each step. GetPageData wraps one converted page
 * and the reported count into a PageData.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// 客户关注记录
	/// </summary>
	public class CustomerConcernRecord
	{
		/// <summary>
		/// This is readonly and set only by a constructor. It is the sole route to the data layer.
		/// </summary>
		private readonly BraveRel.DAL.CustomerConcernRecord dal;
        public CustomerConcernRecord()
		{
            dal = new BraveRel.DAL.CustomerConcernRecord();
		}
        public CustomerConcernRecord(string dbName)
		{
            // dbName is passed straight to the data-layer constructor.
            dal = new BraveRel.DAL.CustomerConcernRecord(dbName);
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}
        public virtual bool Exists(string where)
		{
            // The condition text goes to the data layer exactly as given.
            return dal.Exists(where);
		}

		/// <summary>
		/// 保存实体信息
		/// </summary>
        public virtual bool Save(BraveRel.Model.CustomerConcernRecord model)
        {
            // Forwarding null as the transaction makes Save run outside any transaction.
            return this.Save(model, null);
        }
        public virtual bool Save(BraveRel.Model.CustomerConcernRecord model, SqlTransaction tran)
		{
			// A present Id is updated and an absent one is added. Both the check and the write
			// receive tran. Since Exists, Update and Add are virtual, overriding them alters Save.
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
        public virtual bool Add(BraveRel.Model.CustomerConcernRecord model)
		{
            return dal.Add(model);
		}

        public virtual bool Add(BraveRel.Model.CustomerConcernRecord model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.CustomerConcernRecord model)
		{
            return dal.Update(model);
		}
        public virtual bool Update(BraveRel.Model.CustomerConcernRecord model, SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            // Neither fragment is built or inspected here. Both are forwarded verbatim.
            return dal.Update(setAttSql, where);
        }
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

        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id,tran);
        }

		/// <summary>
		/// 批量删除数据
		/// </summary>
        public virtual bool DeleteList(string ids)
		{
            // ids is forwarded as one string, with no splitting at this layer.
            return dal.DeleteList(ids);
		}
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }
        public virtual int DeleteByWhere(string where)
        {
            // This returns the int the data layer gives back, whereas the Id-based deletes return
            // bool.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where , SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.CustomerConcernRecord GetModel(long Id)
		{
            return dal.GetModel(Id);
		}
        public virtual BraveRel.Model.CustomerConcernRecord GetModel(string strWhere)
        {
            // All matching rows are converted and only the first is returned. With several matches
            // the query's order decides which one, and with none the result is null.
            List<BraveRel.Model.CustomerConcernRecord> ls = GetModelList(strWhere);
            if (ls.Count > 0)
            {
                return ls[0];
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

        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.CustomerConcernRecord> GetModelList()
		{
			// This calls dal.GetList directly, bypassing any override of this class's GetList,
			// unlike GetAllList.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

        public virtual List<BraveRel.Model.CustomerConcernRecord> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表(获取前N个满足条件的例子)
        /// </summary>
        public virtual List<BraveRel.Model.CustomerConcernRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.CustomerConcernRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the data layer and passed back. Only the returned rows become
            // models.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 得到数据表转换成实体列表
		/// </summary>
        public virtual List<BraveRel.Model.CustomerConcernRecord> DataTableToList(DataTable dt)
		{
            List<BraveRel.Model.CustomerConcernRecord> modelList = new List<BraveRel.Model.CustomerConcernRecord>();
			// A table without rows yields an empty list, not null. A null table throws
			// NullReferenceException at this line.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.CustomerConcernRecord model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.CustomerConcernRecord();
					// A DBNull cell's ToString gives an empty string, so null numeric or Guid
					// columns are skipped and keep their defaults. Malformed text makes the
					// matching Parse throw, and a missing column makes the indexer throw. Either
					// one stops the whole conversion.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["QuarazoDataId"].ToString()!="")
					{
						model.QuarazoDataId=Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
					}
					if(dt.Rows[n]["ShopId"].ToString()!="")
					{
						model.ShopId=long.Parse(dt.Rows[n]["ShopId"].ToString());
					}
					if(dt.Rows[n]["QuarazoType"].ToString()!="")
					{
						// QuarazoType is read as int. int.Parse throws OverflowException for text
						// outside the Int32 range.
						model.QuarazoType=int.Parse(dt.Rows[n]["QuarazoType"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						model.CustomerId=Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					// Remark is copied without a null check, so a null cell becomes an empty
					// string.
					model.Remark=dt.Rows[n]["Remark"].ToString();
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// When the column holds DateTime values, the text round trip uses the
						// current culture's default format, which shows whole seconds. Fractions
						// of a second are therefore not kept.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// Only "1" or "true", ignoring case, set Release to true. For example,
						// "True" from a bit column gives true, while "0", "False" or other
						// non-empty text give false. An empty cell leaves Release at its default.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}

					// Every row yields exactly one model, added in row order.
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
			// This routes through this.GetList with an empty condition, so subclass overrides of
			// GetList are honoured.
			return GetList("");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            // Paging values are handed on without range checks.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName accompanies the paging arguments. The raw DataTable is returned because the
            // selected fields need not match the model.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual PageData<BraveRel.Model.CustomerConcernRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.CustomerConcernRecord> pageDate = new PageData<BraveRel.Model.CustomerConcernRecord>();
            // The out argument overwrites this 0 with the count the paged query reports.
            int Counts = 0;
            DataTable dt = GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
            // Items is filled with the converted page in row order. RecordCount comes from Counts
            // rather than Items.Count, so the two can differ.
            foreach (BraveRel.Model.CustomerConcernRecord model in DataTableToList(dt))
            {
                pageDate.Items.Add(model);
            }
            pageDate.RecordCount = Counts;
            return pageDate;
        }
		#endregion
	}
}
