/*
 * Passes create, read, update and delete calls for return order records to a DAL object and maps
 * the DataTables it returns into model objects. Each constructor call creates one DAL instance and
 * stores it in a readonly field that all methods share. Save chooses Update or Add from an Exists
 * check on the model's long Id, with the same transaction passed to every step. DataTableToList
 * does the row mapping for each list-returning method, including the single-record
 * GetModel(string) and the paged GetPageData, and it also turns the Release column into a bool.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类ReturnOrderData 的摘要说明。
	/// </summary>
	public class ReturnOrderData
	{
		/// <summary>
		/// Assigned only in a constructor and shared by every call made on this instance.
		/// </summary>
		private readonly BraveRel.DAL.ReturnOrderData dal;
		public ReturnOrderData()
		{
			dal=new BraveRel.DAL.ReturnOrderData();
		}
		 public  ReturnOrderData(string dbName)
        {
             // dbName is passed to the DAL constructor unchanged; its meaning is defined there.
             dal=new BraveRel.DAL.ReturnOrderData( dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// If tran is omitted, the DAL receives null as the transaction.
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
		public virtual bool Save(BraveRel.Model.ReturnOrderData model)
		{
			// Sends a null transaction into the full Save, so both the existence check and the
			// write are called without one.
			return Save(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ReturnOrderData model, SqlTransaction tran)
		{
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction. All three calls are virtual, so overrides change what Save does.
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
		public virtual bool Add(BraveRel.Model.ReturnOrderData model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ReturnOrderData model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual  bool Update(BraveRel.Model.ReturnOrderData model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReturnOrderData model, SqlTransaction tran)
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
            // The SET text and the filter reach the DAL exactly as given, and tran is passed along
            // with them.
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
			// The whole ids string is handed on; how it is split into Ids is up to the DAL.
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
            // Returns an int from the DAL instead of the bool the other delete methods give.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据where删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        
      
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ReturnOrderData GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ReturnOrderData GetModel(string strWhere)
        {
            // Maps every row that matches strWhere, then keeps only the first one. If several rows
            // match, the others are discarded, and the DAL's row order decides which one survives.
            List<BraveRel.Model.ReturnOrderData> list = this.GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            // Returns null when nothing matches, so callers must test the result.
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
		public virtual List<BraveRel.Model.ReturnOrderData> GetModelList()
		{
			// Uses dal.GetList directly, so overriding GetList(string) does not change this
			// method, although it does change GetAllList.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ReturnOrderData> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.ReturnOrderData> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
	    /// <summary>
        /// 根据分页获得数据列表
	    /// </summary>
	    public virtual List<BraveRel.Model.ReturnOrderData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
	    {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
	    }

        /// <summary>
        /// Turns each row into a model, in the order of the table. Zero rows give an empty list,
        /// never null, and a null dt throws at dt.Rows. Columns are looked up by name, so a missing
        /// column throws ArgumentException.
        /// </summary>
        public virtual List<BraveRel.Model.ReturnOrderData> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.ReturnOrderData> modelList = new List<BraveRel.Model.ReturnOrderData>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                for (int n = 0; n < rowsCount; n++)
                {
                    BraveRel.Model.ReturnOrderData model = new BraveRel.Model.ReturnOrderData();
                    // NULL cells are DBNull, and DBNull.ToString is the empty string, so such
                    // columns are skipped and the model keeps its constructor default.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // long.Parse fails with FormatException or OverflowException on bad text,
                        // and the whole call fails, not only this row.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    // Text columns are copied without the empty check, so NULL becomes an empty
                    // string here.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    model.ReturnInformation = dt.Rows[n]["ReturnInformation"].ToString();
                    if (dt.Rows[n]["ReturnTime"].ToString() != "")
                    {
                        // Dates travel through their default text form, which has no fraction of a
                        // second, so 08:00:00.750 is read back as 08:00:00.
                        model.ReturnTime = DateTime.Parse(dt.Rows[n]["ReturnTime"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    // When Release is NULL the property is left at the model's default, neither
                    // set to true nor to false.
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // A bit column prints as "True" and is matched after ToLower; an integer 1
                        // prints as "1". Both count as true.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            // Every other non-empty text counts as false, for example "0", "False"
                            // or "2".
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
			// Goes through the virtual GetList(string), so overrides of that method apply.
			return GetList("");
		}
        /// <summary>
        /// 分页查询数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// Does the same paged query with an extra fldName argument forwarded unchanged.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页查询数据
        /// </summary>
        public virtual  PageData<BraveRel.Model.ReturnOrderData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ReturnOrderData> pd = new PageData<BraveRel.Model.ReturnOrderData>();
            int totalCount = 0;
            // Calls the virtual paged GetList rather than the DAL, which the paged GetModelList
            // calls directly.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out totalCount);
            List<BraveRel.Model.ReturnOrderData> items = DataTableToList(dt);
            foreach (BraveRel.Model.ReturnOrderData item in items)
            {
                pd.Items.Add(item);
            }
            // The record count is the DAL's out value, not the number of items mapped for this
            // page.
            pd.RecordCount = totalCount;
            return pd;
        }
		#endregion  BasicMethod
	}
}
