/*
 * Gives return order log entries a business-layer front that hands every database operation to a
 * matching DAL object and converts its DataTable results into model lists. The DAL object is
 * created in the constructor, optionally with a database name, and stays in one readonly field.
 * Save asks Exists about the model's long Id and then calls Update or Add, passing the same
 * transaction to each. Reads either return raw DataTables or pass them through DataTableToList,
 * which also turns the Release column into a bool. GetModel(string) and GetPageData build on the
 * list methods.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类ReturnOrderLog 的摘要说明。
	/// </summary>
	public class ReturnOrderLog
	{
		/// <summary>
		/// Set in a constructor only; all members reach the database through this single object.
		/// </summary>
		private readonly BraveRel.DAL.ReturnOrderLog dal;
		public ReturnOrderLog()
		{
			dal=new BraveRel.DAL.ReturnOrderLog();
		}
		 /// <summary>
		 /// The name is passed to the DAL constructor as given, and the DAL decides what it
		 /// selects.
		 /// </summary>
		 public  ReturnOrderLog(string dbName)
        {
             dal=new BraveRel.DAL.ReturnOrderLog( dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// With tran left at its default, null goes to the DAL.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string @where)
		{
			return dal.Exists(@where);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ReturnOrderLog model)
		{
			// A null transaction is passed on, so Exists and the write that follows both run with
			// null.
			return Save(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ReturnOrderLog model, SqlTransaction tran)
		{
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction. Overrides of Exists, Update or Add change what Save does.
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
		public virtual bool Add(BraveRel.Model.ReturnOrderLog model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ReturnOrderLog model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual  bool Update(BraveRel.Model.ReturnOrderLog model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReturnOrderLog model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
           /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Both strings are passed through untouched, together with the transaction.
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
		public virtual bool DeleteList(string ids )
		{
			// ids is forwarded whole; the DAL decides how to split it into Ids.
			return dal.DeleteList(ids);
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids , tran);
        }
        /// <summary>
        /// 根据where删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据where删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Gives back the DAL's int instead of a bool.
            return dal.DeleteByWhere(where, tran);
        }

        
      
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ReturnOrderLog GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ReturnOrderLog GetModel(string strWhere)
        {
            // Builds the full list of matches through the virtual GetModelList and returns its
            // first element; any other matches are thrown away, in whatever order the DAL produced
            // them.
            List<BraveRel.Model.ReturnOrderLog> list = this.GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            // Returns null if nothing matched.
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
		public virtual List<BraveRel.Model.ReturnOrderLog> GetModelList()
		{
			// Goes straight to the DAL with an empty filter, so an override of GetList(string) is
			// not used here, unlike in GetAllList.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ReturnOrderLog> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.ReturnOrderLog> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
	    /// <summary>
        /// 根据分页获得数据列表
	    /// </summary>
	    public virtual List<BraveRel.Model.ReturnOrderLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
	    {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
	    }

        /// <summary>
        /// Returns one model per row, in table order. The list is empty, never null, for an empty
        /// table, and a null dt throws. Each column is read by name, and a table without one of
        /// them throws ArgumentException.
        /// </summary>
        public virtual List<BraveRel.Model.ReturnOrderLog> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.ReturnOrderLog> modelList = new List<BraveRel.Model.ReturnOrderLog>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                for (int n = 0; n < rowsCount; n++)
                {
                    BraveRel.Model.ReturnOrderLog model = new BraveRel.Model.ReturnOrderLog();
                    // DBNull.ToString returns the empty string, so NULL columns are skipped and
                    // the property keeps its default.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // Bad or out-of-range text makes long.Parse throw, which ends the whole
                        // conversion.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ReturnOrderId"].ToString() != "")
                    {
                        model.ReturnOrderId = long.Parse(dt.Rows[n]["ReturnOrderId"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // ManufacturersId is read as a long here.
                        model.ManufacturersId = long.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The time is converted through default text, which drops milliseconds:
                        // 09:30:00.500 becomes 09:30:00.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    // Behavior and LogContent are copied without the empty check, so NULL turns
                    // into an empty string.
                    model.Behavior = dt.Rows[n]["Behavior"].ToString();
                    model.LogContent = dt.Rows[n]["LogContent"].ToString();
                    // A NULL Release leaves the model's default value in place.
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // A bit column's "True" matches after ToLower, and an integer 1 matches as
                        // "1"; both give true.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            // Any other non-empty text, such as "0" or "False", gives false.
                            model.Release = false;
                        }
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
			// Uses the virtual GetList(string), so an override of it changes this result.
			return GetList("");
		}
        /// <summary>
        /// 分页查询数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled only by the DAL.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页查询数据
        /// </summary>
        public virtual  PageData<BraveRel.Model.ReturnOrderLog> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ReturnOrderLog> pd = new PageData<BraveRel.Model.ReturnOrderLog>();
            int totalCount = 0;
            // Goes through the virtual paged GetList instead of the DAL, so an override of it
            // applies here.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out totalCount);
            List<BraveRel.Model.ReturnOrderLog> items = DataTableToList(dt);
            foreach (BraveRel.Model.ReturnOrderLog item in items)
            {
                pd.Items.Add(item);
            }
            // The count comes from the out value, not from the number of items in this page.
            pd.RecordCount = totalCount;
            return pd;
        }
		#endregion  BasicMethod
	}
}
