/*
 * Business-layer access to reconciliation detail rows, built as a thin layer over a private DAL
 * object. Calls forward to the DAL, and model-returning reads pass each DataTable through
 * DataTableToList. That method maps columns by name and parses ids, bill dates and amounts only
 * when their text is non-empty. Save checks Exists and then calls Update or Add, giving both the
 * same SqlTransaction argument. GetPageData returns one converted page together with the DAL's
 * total count.
 */
using System; 
using System.Data; 
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL{
	/// <summary>
	/// ReconciliationDetail
	/// </summary>
	public class ReconciliationDetail
	{
		/// <summary>
		/// Assigned in a constructor and readonly afterwards, so the DAL object is fixed for the
		/// life of the instance.
		/// </summary>
		private readonly BraveRel.DAL.ReconciliationDetail dal;
        public ReconciliationDetail()
		{
            dal = new BraveRel.DAL.ReconciliationDetail();
        }

        public  ReconciliationDetail(string dbName)
        {
            // dbName goes to the DAL unchanged.
            dal = new BraveRel.DAL.ReconciliationDetail(dbName);
        }
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran defaults to null when the caller leaves it out.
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
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ReconciliationDetail model)
        {
            // Supplies a null transaction to the overload that holds the upsert logic.
            return Save(model, null);
        }
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ReconciliationDetail model, SqlTransaction tran)
        {
            // Upsert keyed on Id: an Id already stored is updated and any other Id is inserted.
            // Exists(long) is virtual and receives tran.
            if (Exists(model.Id, tran))
            {
                // The transaction overloads of Update and Add are used here, so the one-argument
                // versions are not part of Save.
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
		public virtual bool Add(BraveRel.Model.ReconciliationDetail model)
		{
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ReconciliationDetail model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ReconciliationDetail model)
		{
            return dal.Update(model);
        }

        public virtual bool Update(BraveRel.Model.ReconciliationDetail model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are forwarded as given.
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
			// ids is passed on as one string in whatever format the DAL expects.
			return dal.DeleteList(ids );
		}

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {

            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Returns the DAL's int result.
            return dal.DeleteByWhere(where, tran);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ReconciliationDetail GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

        public virtual BraveRel.Model.ReconciliationDetail GetModel(string strWhere)
        {
            // Every matching row is loaded and converted before the first one is picked.
            List<BraveRel.Model.ReconciliationDetail> listReconciliationDetail = GetModelList(strWhere);
            if (listReconciliationDetail.Count > 0)
            {
                // The order comes from the DAL; any further matches are dropped.
                return listReconciliationDetail[0];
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
        /// 取前top条数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ReconciliationDetail> GetModelList()
		{
			// Calls the DAL directly rather than the virtual GetList(string).
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
		public virtual List<BraveRel.Model.ReconciliationDetail> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
		}
        /// <summary>
        /// 取前top条数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ReconciliationDetail> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // top, fileNames and orderBy are forwarded, and the result is converted to models.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表orderby
        /// </summary>
        public virtual List<BraveRel.Model.ReconciliationDetail> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ReconciliationDetail> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.ReconciliationDetail> modelList = new List<BraveRel.Model.ReconciliationDetail>();
			// Reading Rows throws NullReferenceException for a null dt. Zero rows yield an empty
			// list.
			int rowsCount = dt.Rows.Count; 
            if (rowsCount > 0)
            {
            BraveRel.Model.ReconciliationDetail model;
            for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.ReconciliationDetail();
                    // DBNull turns into an empty string, so null columns are skipped and keep the
                    // model's initial values.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ReconciliationId"].ToString() != "")
                    {
                        // ReconciliationId is parsed as a long; for example "57" becomes 57L.
                        model.ReconciliationId = long.Parse(dt.Rows[n]["ReconciliationId"].ToString());
                    }
                    if (dt.Rows[n]["BillDate"].ToString() != "")
                    {
                        // DateTime.Parse reads the current-culture text; fractional seconds are
                        // absent from the default DateTime text.
                        model.BillDate = DateTime.Parse(dt.Rows[n]["BillDate"].ToString());
                    }
                    // BusinessType is copied as text; a null becomes an empty string.
                    model.BusinessType = dt.Rows[n]["BusinessType"].ToString();
                    if (dt.Rows[n]["BeforeAmount"].ToString() != "")
                    {
                        // Each amount is parsed with decimal.Parse under the current culture.
                        // Non-numeric text throws FormatException and stops the conversion.
                        model.BeforeAmount = decimal.Parse(dt.Rows[n]["BeforeAmount"].ToString());
                    }
                    if (dt.Rows[n]["AfterAmount"].ToString() != "")
                    {
                        model.AfterAmount = decimal.Parse(dt.Rows[n]["AfterAmount"].ToString());
                    }
                    if (dt.Rows[n]["BackAmount"].ToString() != "")
                    {
                        model.BackAmount = decimal.Parse(dt.Rows[n]["BackAmount"].ToString());
                    }
                    if (dt.Rows[n]["ReceiveAmount"].ToString() != "")
                    {
                        model.ReceiveAmount = decimal.Parse(dt.Rows[n]["ReceiveAmount"].ToString());
                    }
                    // Summary has no empty check, so a null becomes "".
                    model.Summary = dt.Rows[n]["Summary"].ToString();

					// Rows are added in table order.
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
            // Uses the virtual GetList(string), so an override applies here.
            return GetList("");
        }

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
		{
            // Counts comes from the DAL through the out argument.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual PageData<BraveRel.Model.ReconciliationDetail> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // PageData's Items is filled without a null check, so it must already exist.
            PageData<BraveRel.Model.ReconciliationDetail> result = new PageData<BraveRel.Model.ReconciliationDetail>();
            int Counts = 0; 
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.ReconciliationDetail> items = this.DataTableToList(dt);
            foreach (BraveRel.Model.ReconciliationDetail item in items)
            {
                result.Items.Add(item);
            }
            // RecordCount takes the DAL's total, not the size of this page.
            result.RecordCount = Counts;
            return result;
        }
		#endregion  BasicMethod
	}
}
