/*
 * Gives business code access to company records in CompanyData, keyed by a long Id. Each call is
 * forwarded to a DAL.CompanyData held in a readonly field, with SqlTransaction overloads for
 * grouping writes. Save chooses update or insert through the class's own virtual Exists, Update
 * and Add. Reads either return the DAL's DataTable or run it through DataTableToList, which copies
 * each row into a Model.CompanyData, turning empty cells into defaults and the Release text into a
 * bool. GetModel(string) and GetPageData are built from GetModelList, GetList and that mapping.
 */
using System;
using System.Data;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	/// <summary>
	/// 公司资料
	/// </summary>
	public class CompanyData
	{
		/// <summary>
		/// Assigned only in a constructor and shared by all methods, so one instance always talks
		/// to the same DAL target.
		/// </summary>
		private readonly BraveRel.DAL.CompanyData dal;
		public CompanyData()
		{
            // The parameterless DAL constructor decides which database is used by default.
            dal = new BraveRel.DAL.CompanyData();
		}

        public CompanyData(string dbName)
        {
            // dbName is passed straight to the DAL and is not kept or read by this class.
            dal = new BraveRel.DAL.CompanyData(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// With the default null tran, the check runs outside any transaction; pass the same
			// tran used for a write to check inside it.
			return dal.Exists(Id, tran);
		}

       /// <summary>
       /// 是否存在该记录
       /// </summary>
       /// <param name="where"></param>
       /// <returns></returns>
        public virtual bool Exists(string where)
        {
            // where is handed to the DAL as is; nothing is added or checked here.
            return dal.Exists(where);
        }

        public virtual bool Save(BraveRel.Model.CompanyData model)
        {
            // A null transaction here means the existence check and the chosen write run
            // unenlisted.
            return Save(model, null);
        }

        public virtual bool Save(BraveRel.Model.CompanyData model, SqlTransaction tran)
        {
            // Chooses Update or Add by Id. The existence check goes through Exists(long), which is
            // given tran as the write is. Because every method here is virtual, overriding Exists,
            // Update or Add changes what Save does.
            if (Exists(model.Id, tran))
            {
                return Update(model,tran);
            }
            return Add(model,tran);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.CompanyData model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.CompanyData model,SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.CompanyData model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.CompanyData model,SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where go to the DAL unchanged; the DAL decides what is updated.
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
			// ids is one string passed through untouched, in whatever format the DAL expects.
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
        /// 根据条件删除一条或多条数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int result, unlike Delete and DeleteList, which return bool.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据条件删除一条或多条数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.CompanyData GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.CompanyData GetModel(string strWhere)
		{
            // Loads and maps every row matching strWhere through the virtual GetModelList, then
            // keeps only the first. That first row is whatever the DAL's table lists first.
            System.Collections.Generic.List<BraveRel.Model.CompanyData> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // An empty result gives null, so callers must test for it before use.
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
        /// 获得指定字段名
        /// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual System.Collections.Generic.List<BraveRel.Model.CompanyData> GetModelList()
		{
			// Calls the DAL directly with an empty filter, bypassing this.GetList, so overriding
			// GetList does not affect it.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual System.Collections.Generic.List<BraveRel.Model.CompanyData> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 获得指定字段名
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.CompanyData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.CompanyData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual System.Collections.Generic.List<BraveRel.Model.CompanyData> DataTableToList(DataTable dt)
		{
			System.Collections.Generic.List<BraveRel.Model.CompanyData> modelList = new System.Collections.Generic.List<BraveRel.Model.CompanyData>();
            // Unlike the other mapping in these classes, a null table is accepted here and gives
            // an empty list, as does a table with no rows.
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    int rowsCount = dt.Rows.Count;
                    BraveRel.Model.CompanyData model;
                    // Each column below is read by name, and the row indexer throws
                    // ArgumentException for a missing one. A table built from a chosen field list
                    // must include every one of these columns to be mapped.
                    for (int n = 0; n < rowsCount; n++)
                    {
                        model = new BraveRel.Model.CompanyData();
                        // DBNull.ToString is empty, so a NULL Id leaves the default. Otherwise the
                        // text must parse as a long or long.Parse throws.
                        if (dt.Rows[n]["Id"].ToString() != "")
                        {
                            model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                        }
                        // Text columns are copied directly, so a NULL becomes an empty string,
                        // never null.
                        model.Zipcode = dt.Rows[n]["Zipcode"].ToString();
                        model.CompanyPhone = dt.Rows[n]["CompanyPhone"].ToString();
                        model.Fax = dt.Rows[n]["Fax"].ToString();
                        model.Linkman = dt.Rows[n]["Linkman"].ToString();
                        model.Linkphone = dt.Rows[n]["Linkphone"].ToString();
                        model.CompanyWebsite = dt.Rows[n]["CompanyWebsite"].ToString();
                        model.CompanyDescription = dt.Rows[n]["CompanyDescription"].ToString();
                        model.TaxpayerCode = dt.Rows[n]["TaxpayerCode"].ToString();
                        model.InvoiceTitle = dt.Rows[n]["InvoiceTitle"].ToString();
                        model.ServerPhone = dt.Rows[n]["ServerPhone"].ToString();
                        if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                        {
                            // A non-empty ManufacturersId must be GUID text, or Guid.Parse throws
                            // FormatException.
                            model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                        }
                        if (dt.Rows[n]["CreateTime"].ToString() != "")
                        {
                            // The date is converted to text and parsed back, both using the
                            // current culture's date format.
                            model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                        }
                        model.Qq = dt.Rows[n]["Qq"].ToString();
                        model.Email = dt.Rows[n]["Email"].ToString();
                        if (dt.Rows[n]["Release"].ToString() != "")
                        {
                            // A bit column arrives as a bool whose ToString is "True", which
                            // lower-cases to "true", and a text "1" also counts as true. Any other
                            // non-empty value, such as "0" or "False", sets false. An empty cell
                            // leaves the default.
                            if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                            {
                                model.Release = true;
                            }
                            else
                            {
                                model.Release = false;
                            }
                        }
                        // Image, link and SEO columns are plain strings, copied as they are with
                        // NULL turned into "".
                        model.PcLogoImg = dt.Rows[n]["PcLogoImg"].ToString();
                        model.AppLogoImg = dt.Rows[n]["AppLogoImg"].ToString();
                        model.LoginLogoImg = dt.Rows[n]["LoginLogoImg"].ToString();
                        model.LoginName = dt.Rows[n]["LoginName"].ToString();
                        model.LoginBackImg = dt.Rows[n]["LoginBackImg"].ToString();
                        model.FocusImg = dt.Rows[n]["FocusImg"].ToString();
                        model.Name = dt.Rows[n]["Name"].ToString();
                        model.FocusBackImg = dt.Rows[n]["FocusBackImg"].ToString();
                        model.LoginDomain = dt.Rows[n]["LoginDomain"].ToString();
                        model.LogoUrl = dt.Rows[n]["LogoUrl"].ToString();
                        model.WXQRCode = dt.Rows[n]["WXQRCode"].ToString();
                        model.APPQRCode = dt.Rows[n]["APPQRCode"].ToString();
                        model.Longitude = dt.Rows[n]["Longitude"].ToString();
                        model.Latitude = dt.Rows[n]["Latitude"].ToString();
                        model.Sender = dt.Rows[n]["Sender"].ToString();
                        model.SenderPhone = dt.Rows[n]["SenderPhone"].ToString();
                        model.ShortName = dt.Rows[n]["ShortName"].ToString();
                        model.QualificationsUrl = dt.Rows[n]["QualificationsUrl"].ToString();
                        model.SEOTitle = dt.Rows[n]["SEOTitle"].ToString();
                        model.SEOKeyWords = dt.Rows[n]["SEOKeyWords"].ToString();
                        model.IndustryType = dt.Rows[n]["IndustryType"].ToString();
                        if (dt.Rows[n]["Province"].ToString() != "")
                        {
                            // Province, City and Area must be integer text when present, or
                            // int.Parse throws FormatException. An empty cell leaves the default,
                            // for example 0 if the property is an int.
                            model.Province = int.Parse(dt.Rows[n]["Province"].ToString());
                        }
                        if (dt.Rows[n]["City"].ToString() != "")
                        {
                            model.City = int.Parse(dt.Rows[n]["City"].ToString());
                        }
                        if (dt.Rows[n]["Area"].ToString() != "")
                        {
                            model.Area = int.Parse(dt.Rows[n]["Area"].ToString());
                        }
                        model.Address = dt.Rows[n]["Address"].ToString();

                        modelList.Add(model);
                    }
                }
            }
            
			return modelList;
		}

        /// <summary>
        /// 获取所有数据
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Uses the virtual GetList(string), so an override there also changes this result.
            return GetList("");
        }
        /// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.CompanyData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.CompanyData> p = new PageData<BraveRel.Model.CompanyData>();
            int Counts = 0;
            // Goes through this class's virtual GetList and DataTableToList, so overrides of
            // either shape the page. The 0 given to Counts is always replaced by the out call.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            var lst = this.DataTableToList(dt);
            foreach (var item in lst)
            {
                p.Items.Add(item);
            }
            // RecordCount comes from the DAL's Counts, not from the number of items copied into
            // p.Items.
            p.RecordCount = Counts;
            return p;
        }
		#endregion  BasicMethod
	}
}
