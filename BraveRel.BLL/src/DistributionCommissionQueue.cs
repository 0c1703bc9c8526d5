/*
 * Business-layer wrapper over the commission queue data-access object, where almost every method
 * hands its arguments straight to the private dal instance. Writes and existence checks accept an
 * optional SqlTransaction so several calls can share one. Model-returning reads all pass their
 * DataTable through DataTableToList, which converts column text into
 * Model.DistributionCommissionQueue fields. Save picks Update or Add by first calling Exists.
 * GetModel(string) and GetPageData are composed from the list methods. All public methods are
 * virtual for overriding.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data.SqlClient;
using LitJson;
using BraveRel.WeixinSDK;

namespace BraveRel.BLL
{
	/// <summary>
	/// DistributionCommissionQueue
	/// </summary>
	public class DistributionCommissionQueue
	{
		/// <summary>
		/// Every method of the instance works through this single data-access object.
		/// </summary>
		private readonly BraveRel.DAL.DistributionCommissionQueue dal=new BraveRel.DAL.DistributionCommissionQueue();
		public DistributionCommissionQueue(){}
        public DistributionCommissionQueue(string dbName)
        {
            dal = new BraveRel.DAL.DistributionCommissionQueue();
        }
		#region  BasicMethod


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Save passes its own transaction here, so the check sees rows written earlier in that
			// same transaction.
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
		public virtual bool Save(BraveRel.Model.DistributionCommissionQueue model)
		{
			// Supplies a null transaction to the two-argument Save.
			return Save(model, null);
		}
        /// <summary>
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionCommissionQueue model,SqlTransaction tran)
        {
            // Upsert by Id: an existing row is updated, otherwise a new one is added. Example: Id
            // 7 with no stored row 7 leads to Add. Both steps receive tran, so inside a
            // transaction they see consistent state.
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
		public virtual bool Add(BraveRel.Model.DistributionCommissionQueue model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionCommissionQueue model,SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionCommissionQueue model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionCommissionQueue model,SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }
		/// <summary>
		/// 根据条件更新
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			// Both arguments are raw SQL text fragments, a SET part and a condition, handed over
			// unchanged.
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
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
		/// <summary>
		/// 根据where语句删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Returns the data layer's int result, while the single and list deletes return bool.
			return dal.DeleteByWhere(where);
		}

        /// <summary>
        /// 根据where语句删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.DistributionCommissionQueue GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

        public virtual BraveRel.Model.DistributionCommissionQueue GetModel(string strWhere)
        {
            // Materializes every row matching strWhere and returns only the first one, or null
            // when nothing matches. Which row is first depends on the order the data layer
            // produces.
            List<BraveRel.Model.DistributionCommissionQueue> items = this.GetModelList(strWhere);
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
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.DistributionCommissionQueue> GetModelList()
		{
			DataTable dt=dal.GetList("");
			return DataTableToList(dt);
		}
        public virtual List<BraveRel.Model.DistributionCommissionQueue> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.DistributionCommissionQueue> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            // The table comes from a column-limited query. If it lacks any column DataTableToList
            // reads, indexing that column throws ArgumentException.
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionCommissionQueue> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the data layer and passed straight back; only the page rows are
            // mapped.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.DistributionCommissionQueue> DataTableToList(DataTable dt)
		{
            // A null table or zero rows both give an empty list, so callers never receive null.
            List<BraveRel.Model.DistributionCommissionQueue> modelList = new List<BraveRel.Model.DistributionCommissionQueue>();
			if(dt==null){
				return modelList;
			}
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.DistributionCommissionQueue model;
				for (int n = 0; n < rowsCount; n++)
				{
                    model = new BraveRel.Model.DistributionCommissionQueue();
					// ToString on a DBNull value yields an empty string, so each guarded field
					// keeps its model default when the column is null. Malformed non-empty text
					// throws from Parse and stops the whole conversion.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
                    if (dt.Rows[n]["Amount"].ToString() != "")
					{
						model.Amount=decimal.Parse(dt.Rows[n]["Amount"].ToString());
					}
                    if (dt.Rows[n]["PrePaymentTime"].ToString() != "")
					{
						// DateTime.Parse reads the text that ToString produced under the current
						// culture, so both steps use the same date format.
						model.PrePaymentTime=DateTime.Parse(dt.Rows[n]["PrePaymentTime"].ToString());
					}
                    if (dt.Rows[n]["ActualPaymentTime"].ToString() != "")
					{
						model.ActualPaymentTime=DateTime.Parse(dt.Rows[n]["ActualPaymentTime"].ToString());
					}
                    if (dt.Rows[n]["State"].ToString() != "")
					{
						model.State=int.Parse(dt.Rows[n]["State"].ToString());
					}
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
						// Non-empty text counts as true only when it is 1 or, ignoring case, true.
						// For example, a bool column prints True and gives true, while 0 sets
						// false.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
							model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					model.Remark=dt.Rows[n]["Remark"].ToString();
					// These text columns are copied with no guard, so a database null becomes an
					// empty string rather than null.
					model.DistributorOpenId=dt.Rows[n]["DistributorOpenId"].ToString();
					model.TraceNo=dt.Rows[n]["TraceNo"].ToString();
					model.APPID=dt.Rows[n]["APPID"].ToString();
					model.MCHID=dt.Rows[n]["MCHID"].ToString();
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						// Guid.Parse reads back the text a uniqueidentifier value prints. An empty
						// value skips the parse and leaves the default.
						model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					model.WxKey=dt.Rows[n]["WxKey"].ToString();
					model.WxDescription=dt.Rows[n]["WxDescription"].ToString();
					model.Creater=dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
					{
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					model.Modifier=dt.Rows[n]["Modifier"].ToString();
                    if (dt.Rows[n]["ModifyTime"].ToString() != "")
					{
						model.ModifyTime=DateTime.Parse(dt.Rows[n]["ModifyTime"].ToString());
					}
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
					{
						model.CustomerId= Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
                    if (dt.Rows[n]["OrderId"].ToString() != "")
					{
						model.OrderId=long.Parse(dt.Rows[n]["OrderId"].ToString());
					}
                    if (dt.Rows[n]["CommissionGrantId"].ToString() != "")
					{
						model.CommissionGrantId=long.Parse(dt.Rows[n]["CommissionGrantId"].ToString());
					}
                    if (dt.Rows[n]["GrantLogId"].ToString() != "")
					{
						model.GrantLogId=long.Parse(dt.Rows[n]["GrantLogId"].ToString());
					}
                    if (dt.Rows[n]["DistributorId"].ToString() != "")
					{
						model.DistributorId=long.Parse(dt.Rows[n]["DistributorId"].ToString());
					}
                    if (dt.Rows[n]["DistributorLevel"].ToString() != "")
					{
						model.DistributorLevel=int.Parse(dt.Rows[n]["DistributorLevel"].ToString());
					}
                    if (dt.Rows[n]["IsTiming"].ToString() != "")
                    {
						if((dt.Rows[n]["IsTiming"].ToString()=="1")||(dt.Rows[n]["IsTiming"].ToString().ToLower()=="true"))
						{
							model.IsTiming=true;
						}
						else
						{
							model.IsTiming=false;
						}
					}

					// Models are appended in the table's row order.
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
			// Uses the same empty condition as GetModelList(), but hands back the raw DataTable.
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
            // Forwards the extra fldName text first; the raw table is returned without mapping.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.DistributionCommissionQueue> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Builds the page result by mapping one fetched page into Items and taking RecordCount
            // from the out count. rcount's 0 is always overwritten by the out call.
            PageData<BraveRel.Model.DistributionCommissionQueue> pagedata = new PageData<BraveRel.Model.DistributionCommissionQueue>();
            int rcount = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out rcount);
            List<BraveRel.Model.DistributionCommissionQueue> Items = DataTableToList(dt);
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
