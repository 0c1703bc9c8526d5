/*
 * Business-layer access to reconciliation records, built as a thin layer over a private DAL
 * object. Most methods forward their arguments and return the DAL's answer unchanged. The
 * model-returning reads convert rows with DataTableToList, which reads columns by name and parses
 * numbers, Guids, decimals, dates and flags only when their text is non-empty. Save picks Update
 * or Add by checking Exists, and a SqlTransaction passed to it reaches both steps. GetPageData
 * pairs one page of converted models with the DAL's total count.
 */
using System; 
using System.Data; 
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL{
	/// <summary>
	/// ReconciliationData
	/// </summary>
	public class ReconciliationData
	{
		/// <summary>
		/// Readonly and set only in a constructor, so every call on one instance uses the same DAL
		/// object.
		/// </summary>
		private readonly BraveRel.DAL.ReconciliationData dal;
        public ReconciliationData()
		{
            // No database name is passed, so the DAL's own choice applies.
            dal = new BraveRel.DAL.ReconciliationData();
        }

        public  ReconciliationData(string dbName)
        {
            dal = new BraveRel.DAL.ReconciliationData(dbName);
        }
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran is optional; Save always supplies its own value, which may be null.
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
        public virtual bool Save(BraveRel.Model.ReconciliationData model)
        {
            // Null transaction; the upsert logic lives only in the two-argument overload.
            return Save(model, null);
        }
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ReconciliationData model, SqlTransaction tran)
        {
            // Upsert keyed on Id: a known Id is updated and any other Id is inserted. Exists(long)
            // is virtual and is called with tran.
            if (Exists(model.Id, tran))
            {
                // The choice rests on Id alone. Any other field of the model has no effect on
                // whether a row is inserted or updated.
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
		public virtual bool Add(BraveRel.Model.ReconciliationData model)
		{
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ReconciliationData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ReconciliationData model)
		{
            // The non-transaction overload; Save does not use it.
            return dal.Update(model);
        }

        public virtual bool Update(BraveRel.Model.ReconciliationData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // setAttSql and where are handed to the DAL exactly as received.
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
			// ids is passed on as a single string whose format the DAL decides.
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
            // Returns the DAL's int, while DeleteList returns a bool.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ReconciliationData GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

        public virtual BraveRel.Model.ReconciliationData GetModel(string strWhere)
        {
            // Converts every matching row through GetModelList(string) and then keeps only the
            // first.
            List<BraveRel.Model.ReconciliationData> listReconciliationData = GetModelList(strWhere);
            if (listReconciliationData.Count > 0)
            {
                return listReconciliationData[0];
            }
            else
            {
                // No match returns null, so callers must check for it.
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
		public virtual List<BraveRel.Model.ReconciliationData> GetModelList()
		{
			// Uses the DAL directly with an empty filter string, skipping the virtual
			// GetList(string).
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
		public virtual List<BraveRel.Model.ReconciliationData> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
		}
        /// <summary>
        /// 取前top条数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ReconciliationData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表orderby
        /// </summary>
        public virtual List<BraveRel.Model.ReconciliationData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned by the DAL and passed back as is.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ReconciliationData> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.ReconciliationData> modelList = new List<BraveRel.Model.ReconciliationData>();
			// A null dt throws NullReferenceException. An empty table returns an empty list.
			int rowsCount = dt.Rows.Count; 
            if (rowsCount > 0)
            {
            BraveRel.Model.ReconciliationData model;
            for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.ReconciliationData();
                    // DBNull converts to "", so a null column leaves the model's initial value
                    // instead of being parsed.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // ERPId is copied as text; a database null becomes an empty string.
                    model.ERPId = dt.Rows[n]["ERPId"].ToString();
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException on text that is not a valid Guid,
                        // which aborts the whole list.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    model.CustomeCode = dt.Rows[n]["CustomeCode"].ToString();
                    model.CustomerName = dt.Rows[n]["CustomerName"].ToString();
                    model.CustomerAddress = dt.Rows[n]["CustomerAddress"].ToString();
                    model.LinkmanName = dt.Rows[n]["LinkmanName"].ToString();
                    // CheckDate is copied as text without any date parsing, unlike SendTime and
                    // the other time columns.
                    model.CheckDate = dt.Rows[n]["CheckDate"].ToString();
                    if (dt.Rows[n]["BeginBalance"].ToString() != "")
                    {
                        // decimal.Parse uses the current culture, as a decimal's ToString does, so
                        // values round-trip within one culture: for example, 1250.50 comes back as
                        // 1250.50m.
                        model.BeginBalance = decimal.Parse(dt.Rows[n]["BeginBalance"].ToString());
                    }
                    if (dt.Rows[n]["EndBalance"].ToString() != "")
                    {
                        model.EndBalance = decimal.Parse(dt.Rows[n]["EndBalance"].ToString());
                    }
                    if (dt.Rows[n]["SendTime"].ToString() != "")
                    {
                        // If SendTime holds a DateTime, its default ToString text keeps whole
                        // seconds, so fractions of a second are dropped.
                        model.SendTime = DateTime.Parse(dt.Rows[n]["SendTime"].ToString());
                    }
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        // State must be a whole number within the int range; other text throws.
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    model.ConfirmMan = dt.Rows[n]["ConfirmMan"].ToString();
                    if (dt.Rows[n]["ConfirmTime"].ToString() != "")
                    {
                        model.ConfirmTime = DateTime.Parse(dt.Rows[n]["ConfirmTime"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["CancelTime"].ToString() != "")
                    {
                        // A null CancelTime leaves the property at whatever the model's
                        // constructor set.
                        model.CancelTime = DateTime.Parse(dt.Rows[n]["CancelTime"].ToString());
                    }
                    model.IPAddress = dt.Rows[n]["IPAddress"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" and any casing of "true" give true; every other non-empty value
                        // gives false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

					// Models are added in table row order.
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
            // Goes through the virtual GetList(string), so an override of it applies here.
            return GetList("");
        }

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
		{
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is forwarded together with the paging arguments; only this overload takes
            // it.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual PageData<BraveRel.Model.ReconciliationData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Items is added to without a null check, so PageData must create it.
            PageData<BraveRel.Model.ReconciliationData> result = new PageData<BraveRel.Model.ReconciliationData>();
            int Counts = 0; 
            // Calls the virtual paged GetList, so a subclass override decides the rows and the
            // count.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.ReconciliationData> items = this.DataTableToList(dt);
            foreach (BraveRel.Model.ReconciliationData item in items)
            {
                result.Items.Add(item);
            }
            // RecordCount is the DAL's count, which can differ from the number of items on this
            // page.
            result.RecordCount = Counts;
            return result;
        }
		#endregion  BasicMethod
	}
}
