/*
 * Gives the business layer its access to ProductAllPushCustomer records. Existence checks,
 * inserts, updates, deletes and queries are all forwarded to a data-access object of the same
 * name. Query results arrive as DataTable objects, and DataTableToList maps their columns onto
 * model fields: a GUID, a free-text customer id, three integers and a timestamp. Members are
 * virtual and mostly one-line pass-throughs. Overloads with a SqlTransaction forward it so that
 * several writes can share one transaction. Save picks Update or Add, GetModel(string) takes the
 * first converted row, and GetPageData wraps one page together with its count.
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
    /// ProductAllPushCustomer
    /// </summary>
    public class ProductAllPushCustomer
    {   
        /// <summary>
        /// The class's only state. It is assigned in a constructor and reused by every call
        /// afterwards.
        /// </summary>
        private readonly BraveRel.DAL.ProductAllPushCustomer dal;
		 /// <summary>
		 /// Builds the DAL object without arguments, so that class decides which database is used.
		 /// </summary>
		 public ProductAllPushCustomer()
        {
            dal = new BraveRel.DAL.ProductAllPushCustomer();
        }
        #region  BasicMethod

       /// <summary>
       /// Forwards dbName to the DAL constructor. Every method on this instance then works through
       /// a DAL object built with that name.
       /// </summary>
       public ProductAllPushCustomer(string dbName)
        {
            dal = new BraveRel.DAL.ProductAllPushCustomer(dbName);
        }
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran is optional and defaults to null. The value is passed on unchanged either way.
			return dal.Exists(Id, tran);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The where string goes to the DAL without any checking in this class.
			return dal.Exists(where);
		}

		/// <summary>
		/// 增加或更新一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ProductAllPushCustomer model)
		{
            // Calls Save with a null transaction. The existence check and the write that follows
            // are therefore not grouped.
            return Save(model, null);
		}
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductAllPushCustomer model, SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. Save calls these virtual members, so an override of Exists, Update or
            // Add changes Save as well.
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
		public virtual bool Add(BraveRel.Model.ProductAllPushCustomer model)
		{
			// Returns the DAL's bool unchanged. No validation of the model happens here.
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductAllPushCustomer model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		 
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductAllPushCustomer model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductAllPushCustomer model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are raw text handed straight to the DAL. Nothing here inspects
            // them.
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
			// ids travels as a single string, and its format is decided by the DAL.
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
            // Returns the DAL's int result, while Delete and DeleteList return bool.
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
		public virtual BraveRel.Model.ProductAllPushCustomer GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ProductAllPushCustomer GetModel(string strWhere)
		{
            // Fetches and converts all rows matching strWhere, then keeps the first. That row is
            // whichever the DAL's query returns first.
            List<BraveRel.Model.ProductAllPushCustomer> modelList = GetModelList(strWhere);
			if(modelList.Count>0)
			{
				return modelList[0];
			}

			// An empty result gives null, so callers have to check before using the model.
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
        public virtual List<BraveRel.Model.ProductAllPushCustomer> GetModelList()
        {
            // Goes to the DAL directly rather than through this class's GetList(string). An
            // override of GetList therefore leaves this method unchanged, though it would change
            // GetAllList.
            DataTable ds = dal.GetList("");
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductAllPushCustomer> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.ProductAllPushCustomer> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads Id, QuarazoDataId, PushCustomerId, CustomerCount,
            // pushCustomerCount, PushState and CreateTime. fileNames must include all of them, or
            // the conversion throws.
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual List<BraveRel.Model.ProductAllPushCustomer> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
            return DataTableToList(ds);
        }
		/// <summary>
		/// DataTable转换对象实体列表
		/// </summary>
		public virtual List<BraveRel.Model.ProductAllPushCustomer> DataTableToList(DataTable dt)
		{
			// When the table has no rows the loop is skipped and an empty list, not null, comes
			// back.
			List<BraveRel.Model.ProductAllPushCustomer> modelList = new List<BraveRel.Model.ProductAllPushCustomer>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				BraveRel.Model.ProductAllPushCustomer model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Each row gets its own model instance. Any column whose cell is empty leaves
					// that field at the model's default.
					model = new BraveRel.Model.ProductAllPushCustomer();
					 
						// DBNull's ToString is an empty string, so a null cell skips the parse.
						// Text such as "7" becomes 7, while non-numeric text makes long.Parse
						// throw.
						if(dt.Rows[n]["Id"].ToString()!="")
						{
							model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
						}
						
						if(dt.Rows[n]["QuarazoDataId"].ToString()!="")
						{
							// Guid.Parse throws FormatException on any non-empty text that is not
							// a valid GUID.
							model.QuarazoDataId=Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
						}
						
						// Copied without the empty test, so a DBNull cell becomes an empty string
						// rather than null.
						model.PushCustomerId=dt.Rows[n]["PushCustomerId"].ToString();

						if(dt.Rows[n]["CustomerCount"].ToString()!="")
						{
							// Same rule as Id: "5" becomes 5, an empty cell keeps the default, and
							// text that is not an integer throws.
							model.CustomerCount=int.Parse(dt.Rows[n]["CustomerCount"].ToString());
						}
						
						if(dt.Rows[n]["pushCustomerCount"].ToString()!="")
						{
							model.pushCustomerCount=int.Parse(dt.Rows[n]["pushCustomerCount"].ToString());
						}
						
						if(dt.Rows[n]["PushState"].ToString()!="")
						{
							// PushState is stored as a plain int. The meaning of its values is not
							// defined in this class.
							model.PushState=int.Parse(dt.Rows[n]["PushState"].ToString());
						}
						
						if(dt.Rows[n]["CreateTime"].ToString()!="")
						{
							// DateTime.Parse uses the current thread culture, so the parsed value
							// depends on that culture matching the text ToString produced.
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
			// Routes through the virtual GetList(string), so overriding that method also changes
			// this one.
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
        public virtual PageData<BraveRel.Model.ProductAllPushCustomer> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ProductAllPushCustomer> pd = new PageData<BraveRel.Model.ProductAllPushCustomer>();

            int Counts = 0;
            // Calls the virtual GetList and DataTableToList, so overrides of either one show up in
            // the returned page.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.ProductAllPushCustomer> modelList = DataTableToList(dt);
            foreach (var item in modelList)
            {
                pd.Items.Add(item);
            }
            // RecordCount is the Counts value from the paged query, set separately from the items
            // copied into pd.
            pd.RecordCount = Counts;
            return pd;
        }
        #endregion  BasicMethod
   }
}
