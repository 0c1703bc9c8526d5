/*
 * Forwards ProSKUData operations, keyed by a long Id, to a data-access object created in the
 * constructor: existence checks, insert-or-update, deletes and queries. Callers get query results
 * either as the DAL's DataTable or as models built by DataTableToList, which walks the rows by
 * index and parses each typed column from its text. Save uses Exists to choose between Update and
 * Add, and GetPageData combines the paged GetList with DataTableToList into a PageData. The
 * transaction overloads pass the caller's SqlTransaction through unchanged, and every member is
 * virtual.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
	
	/// <summary>
	/// BLL:ProSKUData
	/// </summary>
	public class ProSKUData
	{
		/// <summary>
		/// Holds one data-access object per instance, set in the constructor and never reassigned.
		/// </summary>
		private readonly BraveRel.DAL.ProSKUData dal;
		public ProSKUData()
		{
			dal =new BraveRel.DAL.ProSKUData();
		}

		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// The key here is a long. When tran is omitted, null is passed to the DAL.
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
		/// 添加或更新数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ProSKUData model)
		{
			// With null passed as tran, the check and the write inside Save are separate calls
			// with no shared transaction.
			return Save(model, null);
		}

        /// <summary>
        /// 添加或更新数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProSKUData model, System.Data.SqlClient.SqlTransaction tran)
		{
			// Add or update is chosen by Id alone. Exists is handed tran too, though it runs as a
			// call separate from the write. Because dispatch is virtual, overriding Exists, Update
			// or Add changes Save.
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
		public virtual bool Add(BraveRel.Model.ProSKUData model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProSKUData model, System.Data.SqlClient.SqlTransaction tran)
        {
            // The caller's transaction is forwarded as is, and nothing in this class commits or
            // rolls it back.
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProSKUData model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProSKUData model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are raw text from the caller and are forwarded unchanged.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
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

        public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids arrives as one string and is forwarded without being split or checked.
			return dal.DeleteList(ids );
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids,System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        //按条件删除数据
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int unchanged.
            return dal.DeleteByWhere(where);
        }

        //按条件删除数据
        public virtual int DeleteByWhere(string where,System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ProSKUData GetModel(long Id)
		{
			return dal.GetModel(Id);
		}

        /// <summary>
        /// Maps every matching row through GetModelList and returns the first, or null when the
        /// list is empty. No ordering is given, so the DAL's row order decides which row comes
        /// first.
        /// </summary>
        public virtual BraveRel.Model.ProSKUData GetModel(string strWhere)
        {
            List<BraveRel.Model.ProSKUData> objList = GetModelList(strWhere);
            if (objList.Count > 0)
            {
                return objList[0];
            }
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
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProSKUData> GetModelList()
        {
            // An empty condition fetches the unfiltered list from the DAL and maps it to models.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProSKUData> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProSKUData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProSKUData> GetModelList( string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL fills Counts through the out parameter before the rows are converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize,pageIndex, out Counts);
            return DataTableToList(dt);
        }      
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProSKUData> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.ProSKUData> modelList = new List<BraveRel.Model.ProSKUData>();
			// dt must not be null, because Rows is read at once. An empty table skips the loop and
			// returns an empty list.
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				BraveRel.Model.ProSKUData model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ProSKUData();
					// Each typed column is parsed only when its text is non-empty, so a DBNull
					// cell leaves the default. Id is read with long.Parse, which throws on text
					// that is not a whole number within range.
					if(dt.Rows[n]["Id"].ToString()!="")
				{
					model.Id= long.Parse(dt.Rows[n]["Id"].ToString());
				}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
				{
					model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
				}
					// Guid.Parse throws on non-empty text that is not a GUID, and that ends the
					// conversion of the whole table.
					if(dt.Rows[n]["QuarazoDataId"].ToString()!="")
				{
					model.QuarazoDataId= Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
				}
					if(dt.Rows[n]["SKUQty"].ToString()!="")
				{
					model.SKUQty=int.Parse(dt.Rows[n]["SKUQty"].ToString());
				}
				if(dt.Rows[n]["Release"].ToString()!="")
				{
					// "1" or any casing of "true" gives true, and any other non-empty text, such
					// as "0", gives false.
					if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
					{
					model.Release=true;
					}
					else
					{
						model.Release=false;
					}
				}
					if(dt.Rows[n]["BeginTime"].ToString()!="")
				{
					// BeginTime and EndTime are read back from the cell's text with DateTime.Parse
					// under the current culture.
					model.BeginTime=DateTime.Parse(dt.Rows[n]["BeginTime"].ToString());
				}
					if(dt.Rows[n]["EndTime"].ToString()!="")
				{
					model.EndTime=DateTime.Parse(dt.Rows[n]["EndTime"].ToString());
				}
					// Remark is copied without the empty check, so a null cell becomes an empty
					// string.
					model.Remark=dt.Rows[n]["Remark"].ToString();
					// Adds one model per row, kept in row order.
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
			// Returns the unfiltered raw table through the virtual GetList(string).
			return GetList("");
		}

		#endregion  BasicMethod
		#region  ExtensionMethod	
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList( string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList( strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Works like the paged overload before it, with fldName passed to the DAL first.
            return dal.GetList( fldName,strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual BraveRel.Model.PageData<BraveRel.Model.ProSKUData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			BraveRel.Model.PageData<BraveRel.Model.ProSKUData> obj = new BraveRel.Model.PageData<BraveRel.Model.ProSKUData>();
			// This value is replaced by the out argument of the next call.
			int Counts = 0;
			DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			// Goes through the virtual GetList and DataTableToList, so an override of either one
			// shapes the page.
			foreach (BraveRel.Model.ProSKUData model in DataTableToList(dt))
			{
                obj.Items.Add(model);			
			}
            // RecordCount holds the DAL's count and is set apart from Items rather than counted
            // from them.
            obj.RecordCount = Counts;
			return obj;
		}
		#endregion  ExtensionMethod
	}
}
