/*
 * Gives the business layer its access to ProductAgencyErrorGain records by forwarding existence
 * checks, inserts, updates, deletes and queries to a data-access object of the same name. Query
 * results come back as DataTable objects, and DataTableToList turns them into model lists. Every
 * public member is virtual, and most are one-line pass-throughs. The overloads that take a
 * SqlTransaction hand it on unchanged, so a caller can group several writes into one transaction.
 * Save, GetModel(string) and GetPageData are built from the other members. DataTableToList is the
 * one place where row columns are mapped to model fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.BLL;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL {
   /// <summary>
    /// ProductAgencyErrorGain
    /// </summary>
    public class ProductAgencyErrorGain
    {   
        /// <summary>
        /// Set by whichever constructor runs and then used by every method. The class keeps no
        /// other state, so an instance talks to the same DAL object for its whole life.
        /// </summary>
        private readonly BraveRel.DAL.ProductAgencyErrorGain dal;
		 /// <summary>
		 /// Builds the DAL object with its parameterless constructor and leaves any choice of
		 /// database to that class.
		 /// </summary>
		 public ProductAgencyErrorGain()
        {
            dal = new BraveRel.DAL.ProductAgencyErrorGain();
        }
        #region  BasicMethod

       /// <summary>
       /// Forwards dbName to the DAL constructor, so every later call on this instance goes through
       /// a DAL object built with that name.
       /// </summary>
       public ProductAgencyErrorGain(string dbName)
        {
            dal = new BraveRel.DAL.ProductAgencyErrorGain(dbName);
        }
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Because tran defaults to null, Exists(Id) can be called without a transaction.
			// Either way the value is forwarded unchanged.
			return dal.Exists(Id, tran);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The where text reaches the DAL exactly as given. This class neither checks nor wraps
			// it.
			return dal.Exists(where);
		}

		/// <summary>
		/// 增加或更新一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ProductAgencyErrorGain model)
		{
            // Passes a null transaction, so the existence check and the insert or update that
            // follows run as separate calls rather than as one unit.
            return Save(model, null);
		}
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductAgencyErrorGain model, SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. All three calls are virtual, so overriding any of them changes what Save
            // does.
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
		public virtual bool Add(BraveRel.Model.ProductAgencyErrorGain model)
		{
			// Returns the DAL's bool result unchanged. No check of the model is made here.
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductAgencyErrorGain model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		 
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductAgencyErrorGain model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductAgencyErrorGain model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are passed on as raw text. This class does not examine either
            // one.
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
			// ids is one string handed straight to the DAL. Its expected format is set there, not
			// here.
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
            // Unlike Delete and DeleteList, this returns the DAL's int result rather than a bool.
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
		public virtual BraveRel.Model.ProductAgencyErrorGain GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ProductAgencyErrorGain GetModel(string strWhere)
		{
            // Converts every row matching strWhere and keeps only the first. Which row comes first
            // depends on the order of the rows the DAL returns.
            List<BraveRel.Model.ProductAgencyErrorGain> modelList = GetModelList(strWhere);
			if(modelList.Count>0)
			{
				return modelList[0];
			}

			// No match gives null rather than an exception, so callers must test the result.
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
        public virtual List<BraveRel.Model.ProductAgencyErrorGain> GetModelList()
        {
            // Calls the DAL directly instead of this class's GetList(string). An override of that
            // method therefore does not reach here, whereas it does change GetAllList.
            DataTable ds = dal.GetList("");
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductAgencyErrorGain> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.ProductAgencyErrorGain> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The table goes through DataTableToList, which reads Id, ManufacturersId, ProductId
            // and CreateTime by name. If fileNames leaves any of them out, the conversion throws.
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual List<BraveRel.Model.ProductAgencyErrorGain> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
            return DataTableToList(ds);
        }
		/// <summary>
		/// DataTable转换对象实体列表
		/// </summary>
		public virtual List<BraveRel.Model.ProductAgencyErrorGain> DataTableToList(DataTable dt)
		{
			// An empty table skips the loop and returns an empty list, never null.
			List<BraveRel.Model.ProductAgencyErrorGain> modelList = new List<BraveRel.Model.ProductAgencyErrorGain>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				BraveRel.Model.ProductAgencyErrorGain model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Each row gets a new model, so the list never holds the same object twice.
					// Any field whose cell is empty keeps the model's default value.
					model = new BraveRel.Model.ProductAgencyErrorGain();
					 
						// A DBNull cell's ToString gives an empty string, so a null Id is skipped
						// here. Text such as "42" becomes 42, but non-numeric text still makes
						// long.Parse throw.
						if(dt.Rows[n]["Id"].ToString()!="")
						{
							model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
						}
						
						if(dt.Rows[n]["ManufacturersId"].ToString()!="")
						{
							// Guid.Parse throws FormatException for any non-empty text that is not
							// a valid GUID form.
							model.ManufacturersId=Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
						}
						
						if(dt.Rows[n]["ProductId"].ToString()!="")
						{
							model.ProductId=long.Parse(dt.Rows[n]["ProductId"].ToString());
						}
						
						if(dt.Rows[n]["CreateTime"].ToString()!="")
						{
							// DateTime.Parse reads the text under the current thread culture, so
							// the result depends on that culture agreeing with the format ToString
							// produced.
							model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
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
			// Goes through the virtual GetList(string), so overriding that method also changes
			// what this returns.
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
        public virtual PageData<BraveRel.Model.ProductAgencyErrorGain> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ProductAgencyErrorGain> pd = new PageData<BraveRel.Model.ProductAgencyErrorGain>();

            int Counts = 0;
            // Uses the virtual GetList and DataTableToList, so an override of either one alters
            // the page.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.ProductAgencyErrorGain> modelList = DataTableToList(dt);
            foreach (var item in modelList)
            {
                pd.Items.Add(item);
            }
            // RecordCount takes the Counts value reported by the paged query, not the number of
            // items just added. The two are set independently.
            pd.RecordCount = Counts;
            return pd;
        }
        #endregion  BasicMethod
   }
}
