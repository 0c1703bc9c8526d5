/*
 * Gives the business layer its access to ProductAttribution records, which link a ProductId to an
 * AttributionId under their own Id. It forwards every existence check, write, delete and query to
 * a data-access object of the same name. DataTableToList turns the returned DataTable rows into
 * models by parsing three long columns. Members are virtual and mostly pass-throughs. Overloads
 * that take a SqlTransaction forward it so the work can join a caller's transaction. Save chooses
 * Update or Add, GetModel(string) returns the first converted match or null, and GetPageData pairs
 * one page of models with the count the query reports.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.BLL;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL {
   /// <summary>
    /// ProductAttribution
    /// </summary>
    public class ProductAttribution
    {   
        /// <summary>
        /// The single field, assigned by a constructor and used by all methods. An instance always
        /// works through this one DAL object.
        /// </summary>
        private readonly BraveRel.DAL.ProductAttribution dal;
		 /// <summary>
		 /// Leaves the choice of database to the DAL's parameterless constructor.
		 /// </summary>
		 public ProductAttribution()
        {
            dal = new BraveRel.DAL.ProductAttribution();
        }
        #region  BasicMethod

       /// <summary>
       /// Passes dbName on to the DAL, so this instance's calls all go through a DAL object built
       /// with it.
       /// </summary>
       public ProductAttribution(string dbName)
        {
            dal = new BraveRel.DAL.ProductAttribution(dbName);
        }
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// A null tran, the default, means the check runs outside any transaction. The value is
			// forwarded as given.
			return dal.Exists(Id, tran);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The where text is passed to the DAL untouched.
			return dal.Exists(where);
		}

		/// <summary>
		/// 增加或更新一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ProductAttribution model)
		{
            // Delegates with a null transaction, so the existence check and the write are
            // independent calls.
            return Save(model, null);
		}
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductAttribution model, SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. These calls are virtual, so overriding Exists, Update or Add alters
            // Save.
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
		public virtual bool Add(BraveRel.Model.ProductAttribution model)
		{
			// Returns the DAL's result directly. The model is not inspected here.
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductAttribution model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		 
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductAttribution model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductAttribution model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings go to the DAL as raw text, and this class does nothing to them.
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
			// The ids string is forwarded unchanged, and its format is set by the DAL.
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
            // Hands back the DAL's int result rather than a bool.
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
		public virtual BraveRel.Model.ProductAttribution GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ProductAttribution GetModel(string strWhere)
		{
            // All matching rows are fetched and converted, and only the first is kept. Its
            // position depends on the order the DAL returns.
            List<BraveRel.Model.ProductAttribution> modelList = GetModelList(strWhere);
			if(modelList.Count>0)
			{
				return modelList[0];
			}

			// With no matching row the result is null, so callers must test for it.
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
        public virtual List<BraveRel.Model.ProductAttribution> GetModelList()
        {
            // Calls the DAL directly, so an override of GetList(string) does not change this
            // method, although it does change GetAllList.
            DataTable ds = dal.GetList("");
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductAttribution> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.ProductAttribution> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads Id, ProductId and AttributionId by name. If fileNames omits
            // any of them, converting the table throws.
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual List<BraveRel.Model.ProductAttribution> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
            return DataTableToList(ds);
        }
		/// <summary>
		/// DataTable转换对象实体列表
		/// </summary>
		public virtual List<BraveRel.Model.ProductAttribution> DataTableToList(DataTable dt)
		{
			// A table with no rows yields an empty list, never null.
			List<BraveRel.Model.ProductAttribution> modelList = new List<BraveRel.Model.ProductAttribution>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				BraveRel.Model.ProductAttribution model;
				for (int n = 0; n < rowsCount; n++)
				{
					// A new model per row keeps the list entries distinct. A field whose cell is
					// empty stays at its default.
					model = new BraveRel.Model.ProductAttribution();
					 
						// DBNull's ToString is empty, so a null column is skipped. A row with Id
						// "12", ProductId "30" and AttributionId DBNull gives a model with Id 12,
						// ProductId 30 and AttributionId left at its default.
						if(dt.Rows[n]["Id"].ToString()!="")
						{
							model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
						}
						
						if(dt.Rows[n]["ProductId"].ToString()!="")
						{
							model.ProductId=long.Parse(dt.Rows[n]["ProductId"].ToString());
						}
						
						if(dt.Rows[n]["AttributionId"].ToString()!="")
						{
							// long.Parse throws on text that is not an integer, and it throws on
							// values outside the long range.
							model.AttributionId=long.Parse(dt.Rows[n]["AttributionId"].ToString());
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
			// Goes through the virtual GetList(string), so an override of it alters this result.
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
        public virtual PageData<BraveRel.Model.ProductAttribution> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ProductAttribution> pd = new PageData<BraveRel.Model.ProductAttribution>();

            int Counts = 0;
            // Uses the virtual GetList and DataTableToList, so the page reflects any override of
            // them.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.ProductAttribution> modelList = DataTableToList(dt);
            foreach (var item in modelList)
            {
                pd.Items.Add(item);
            }
            // RecordCount takes Counts from the paged query, not the number of models copied into
            // pd.Items.
            pd.RecordCount = Counts;
            return pd;
        }
        #endregion  BasicMethod
   }
}
