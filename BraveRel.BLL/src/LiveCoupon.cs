/*
 * Passes records that link a live session to a coupon between callers and one data access object
 * in dal. Create, update, delete and query calls are forwarded unchanged. Save decides between
 * update and insert by checking the Id inside the caller's optional transaction. Query methods
 * hand the DAL's DataTable to DataTableToList, which builds one LiveCoupon per row from three
 * numeric columns. GetModel(string) and GetPageData rely on that conversion. All members are
 * virtual, so subclass overrides reach the methods that call them.
 */
using System.Data;
using System.Collections.Generic;
using Microsoft.CSharp; 
using System.Data.SqlClient;   
namespace BraveRel.BLL
{
	/// <summary>
	/// 直播关联的优惠券
	/// </summary>
	public class LiveCoupon
	{
		/// <summary>
		/// The inline initializer serves the parameterless constructor; the dbName constructor
		/// overwrites the field, the only place readonly allows that.
		/// </summary>
		private readonly BraveRel.DAL.LiveCoupon dal=new BraveRel.DAL.LiveCoupon();
		public LiveCoupon()
		{}
        public LiveCoupon(string dbName)
        {
            dal = new BraveRel.DAL.LiveCoupon(dbName);
        }
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran is optional; passing Save's transaction keeps the lookup and the later write in
			// one transaction.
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
		public virtual bool Save(BraveRel.Model.LiveCoupon model)
		{
            // Forwards with a null transaction, so the two-argument Exists, Update and Add run in
            // every Save.
            return Save(model, null);
		}

        /// <summary>
        /// 保存记录（事务专用）
        /// </summary>
        public virtual bool Save(BraveRel.Model.LiveCoupon model, SqlTransaction tran)
        {
            // Upsert by Id: for model.Id = 12 with a stored row 12, Update(model, tran) runs;
            // otherwise Add(model, tran) runs. Only one of the two writes happens, and its bool is
            // returned.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            return Add(model, tran);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LiveCoupon model)
		{
			return dal.Add(model);
		}
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LiveCoupon model,SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LiveCoupon model)
		{
			return dal.Update(model);
		}
        /// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LiveCoupon model,SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both arguments are SQL text forwarded as given.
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
			// The id string is forwarded whole; its format is settled in the DAL.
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
            // Returns an int from the DAL, unlike the bool of DeleteList.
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
		public virtual BraveRel.Model.LiveCoupon GetModel(long Id)
		{
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.LiveCoupon GetModel(string strWhere)
        {
            // Builds the full model list for the condition and returns its first entry. With no
            // rows the method returns null rather than throwing.
            List<BraveRel.Model.LiveCoupon> models = this.GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.LiveCoupon> GetModelList()
		{
			// Same empty condition as GetAllList, but converted to models.
			DataTable dt=dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.LiveCoupon> GetModelList(string strWhere)
		{
			DataTable dt=dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LiveCoupon> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames must select Id, LiveId and CouponId, since DataTableToList indexes each by
            // name. A missing column makes the DataRow indexer throw ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public virtual List<BraveRel.Model.LiveCoupon> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes from the DAL via out and passes through unchanged.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveCoupon> DataTableToList(DataTable dt)
		{
			// Zero rows give an empty list; the result is never null.
			List<BraveRel.Model.LiveCoupon> modelList = new List<BraveRel.Model.LiveCoupon>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.LiveCoupon model;
                for (int n = 0; n < rowsCount; n++)
				{
				    model = new BraveRel.Model.LiveCoupon();
					// DBNull.ToString() is empty, so a NULL column skips the parse and the model
					// keeps its default. Text such as "abc" still makes long.Parse throw
					// FormatException.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id= long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["LiveId"].ToString()!="")
					{
						// Values outside the long range make long.Parse throw OverflowException.
						model.LiveId= long.Parse(dt.Rows[n]["LiveId"].ToString());
					}
					if(dt.Rows[n]["CouponId"].ToString()!="")
					{
						model.CouponId= long.Parse(dt.Rows[n]["CouponId"].ToString());
					}
						// Every row produces a model, even when all three columns were NULL.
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
           // Routes through this.GetList so overrides apply.
           return this.GetList("");
        }
        /// <summary>
        /// 获得数据列表（比DataSet效率高，推荐使用）
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // pageSize and pageIndex go to the DAL unchecked.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得数据列表（比DataSet效率高，推荐使用）
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is forwarded alongside the paging arguments.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.LiveCoupon> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.LiveCoupon> pageData = new BraveRel.Model.PageData<BraveRel.Model.LiveCoupon>();

            int Counts = 0;
            // Calls the virtual GetList on this instance. The 0 assigned to Counts is always
            // overwritten by the out argument.
            DataTable DT = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.LiveCoupon> list = this.DataTableToList(DT);
            foreach (BraveRel.Model.LiveCoupon model in list)
            {
                // Copies each model into Items, which the PageData constructor must already have
                // created.
                pageData.Items.Add(model);
            }

            // RecordCount is the DAL's count, not the number of models on this page.
            pageData.RecordCount = Counts;
            return pageData;
        }
		#endregion  BasicMethod
	}
}
