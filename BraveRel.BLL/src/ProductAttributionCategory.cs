/*
 * Gives the business layer its access to ProductAttributionCategory records, each holding a
 * TemplateId, a CategoryName and a SortNumber. Every existence check, insert, update, delete and
 * query is forwarded to a data-access object of the same name. DataTableToList converts the
 * returned DataTable rows into models. Members are virtual and mostly one-line pass-throughs.
 * Overloads with a SqlTransaction forward it so that several operations can share one transaction.
 * Save picks Update or Add, GetModel(string) keeps the first converted row or returns null, and
 * GetPageData combines one page of models with the count the paged query reports.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.BLL;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL {
   /// <summary>
    /// ProductAttributionCategory
    /// </summary>
    public class ProductAttributionCategory
    {   
        /// <summary>
        /// Assigned by a constructor and then shared by every method. It is the class's only state.
        /// </summary>
        private readonly BraveRel.DAL.ProductAttributionCategory dal;
		 /// <summary>
		 /// The DAL's own parameterless constructor decides which database is used.
		 /// </summary>
		 public ProductAttributionCategory()
        {
            dal = new BraveRel.DAL.ProductAttributionCategory();
        }
        #region  BasicMethod

       /// <summary>
       /// Forwards dbName, so every call on this instance goes through a DAL object built with that
       /// name.
       /// </summary>
       public ProductAttributionCategory(string dbName)
        {
            dal = new BraveRel.DAL.ProductAttributionCategory(dbName);
        }
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran may be left out, in which case null is passed to the DAL.
			return dal.Exists(Id, tran);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The where text is handed to the DAL with no checking here.
			return dal.Exists(where);
		}

		/// <summary>
		/// 增加或更新一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ProductAttributionCategory model)
		{
            // Uses a null transaction, so the existence check and the write that follows are not
            // grouped together.
            return Save(model, null);
		}
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductAttributionCategory model, SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. All three are virtual, so an override of any of them changes how Save
            // decides and writes.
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
		public virtual bool Add(BraveRel.Model.ProductAttributionCategory model)
		{
			// Returns whatever bool the DAL reports. The model is not validated here.
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductAttributionCategory model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		 
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductAttributionCategory model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductAttributionCategory model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are forwarded as raw text. This class does not look inside them.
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
			// ids is one string, and its expected format belongs to the DAL.
			return dal.DeleteList(ids);
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int result, unlike the bool returned by Delete and DeleteList.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ProductAttributionCategory GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ProductAttributionCategory GetModel(string strWhere)
		{
            // Converts every row matching strWhere and keeps the first. Which row that is follows
            // the order the DAL returns.
            List<BraveRel.Model.ProductAttributionCategory> modelList = GetModelList(strWhere);
			if(modelList.Count>0)
			{
				return modelList[0];
			}

			// No match means null, so callers must check before reading fields.
			return null;
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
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
        public virtual List<BraveRel.Model.ProductAttributionCategory> GetModelList()
        {
            // Bypasses this class's GetList(string) and calls the DAL directly, so an override of
            // GetList does not affect it, while GetAllList would be affected.
            DataTable ds = dal.GetList("");
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductAttributionCategory> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.ProductAttributionCategory> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads Id, TemplateId, CategoryName and SortNumber by name. If
            // fileNames omits one of them, the conversion throws.
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual List<BraveRel.Model.ProductAttributionCategory> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
            return DataTableToList(ds);
        }
		/// <summary>
		/// DataTable转换对象实体列表
		/// </summary>
		public virtual List<BraveRel.Model.ProductAttributionCategory> DataTableToList(DataTable dt)
		{
			// No rows means the loop is skipped and an empty list is returned.
			List<BraveRel.Model.ProductAttributionCategory> modelList = new List<BraveRel.Model.ProductAttributionCategory>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				BraveRel.Model.ProductAttributionCategory model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Each row gets a fresh model. Fields whose cells are empty keep the model's
					// defaults.
					model = new BraveRel.Model.ProductAttributionCategory();
					 
						// A DBNull cell's ToString is empty, so null ids are skipped. Non-numeric
						// text still makes long.Parse throw.
						if(dt.Rows[n]["Id"].ToString()!="")
						{
							model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
						}
						
						if(dt.Rows[n]["TemplateId"].ToString()!="")
						{
							model.TemplateId=long.Parse(dt.Rows[n]["TemplateId"].ToString());
						}
						
						// CategoryName is copied without the empty test, so a DBNull cell becomes
						// an empty string rather than null.
						model.CategoryName=dt.Rows[n]["CategoryName"].ToString();

						if(dt.Rows[n]["SortNumber"].ToString()!="")
						{
							// A cell holding "3" sets SortNumber to 3. An empty cell leaves the
							// default, and a non-integer value throws from int.Parse.
							model.SortNumber=int.Parse(dt.Rows[n]["SortNumber"].ToString());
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
			// Goes through the virtual GetList(string), so overriding that method changes this one
			// too.
			return GetList("");
		}

        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获取指定字段的分页
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName,strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.ProductAttributionCategory> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ProductAttributionCategory> pd = new PageData<BraveRel.Model.ProductAttributionCategory>();

            int Counts = 0;
            // Calls the virtual GetList and DataTableToList, so overrides of either are reflected
            // in the page.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.ProductAttributionCategory> modelList = DataTableToList(dt);
            foreach (var item in modelList)
            {
                pd.Items.Add(item);
            }
            // RecordCount is the Counts value reported by the paged query, set independently of
            // how many items were added.
            pd.RecordCount = Counts;
            return pd;
        }
        #endregion  BasicMethod
   }
}
